// Stands in for Android.App.Instrumentation: runs an activity's life cycle steps, as Android does when it starts one.
using Android.OS;

namespace Android.App
{
    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.OnCreate(icicle);
        }

        public void CallActivityOnStart(Activity activity)
        {
            activity.OnStart();
        }

        public void CallActivityOnResume(Activity activity)
        {
            activity.OnResume();
        }
    }
}
