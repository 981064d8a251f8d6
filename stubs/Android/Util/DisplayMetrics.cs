// Stands in for Android.Util.DisplayMetrics: the screen density, one pixel per device-independent unit here.
namespace Android.Util
{
    public class DisplayMetrics
    {
        public float Density { get; set; } = 1;
    }
}
