/*
 * Gives each ShadowFrame the built-in Holo light dialog frame drawable as its native background,
 * which draws a framed, shadowed border around its content.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using pelledor.mobile.Extensions.Syvania;
using pelledor.mobile.Droid.Extensions.Syvania;

[assembly: ExportRenderer(typeof(ShadowFrame), typeof(ShadowFrameRenderer))]
namespace pelledor.mobile.Droid.Extensions.Syvania
{
    public class ShadowFrameRenderer : FrameRenderer
    {
        public ShadowFrameRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);
            // Runs only when an element is attached, not on detach.
            if (e.NewElement != null)
            {
                SetBackgroundResource(global::Android.Resource.Drawable.DialogHoloLightFrame);
            }
        }
    }
}
