// Stands in for Android.Content.Res.Resources: the screen's metrics.
using Android.Util;

namespace Android.Content.Res
{
    public class Resources
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }
}
