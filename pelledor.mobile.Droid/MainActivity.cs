using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace pelledor.mobile.Droid
{
    /// <summary>
    /// The launcher activity. It starts Forms and loads the shared App, whose container gets the
    /// Android registrations of DroidAppSetup.
    /// </summary>
    [Activity(Label = App.APP_NAME, Icon = "@drawable/icon", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);
            LoadApplication(new App(new DroidAppSetup()));
        }
    }
}
