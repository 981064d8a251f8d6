/*
 * Renders ExtendedScrollView with its scrollbar and overscroll options and an optional file
 * background image that fills the view width. The image is loaded once in OnElementChanged and
 * kept in a field. Every size change redraws it from that original bitmap through ResizeBitmap, so
 * the background follows the current view size.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using pelledor.mobile.Droid.Extensions.Syvania;
using pelledor.mobile.Extensions.Syvania;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ExtendedScrollView), typeof(ExtendedScrollViewRenderer))]
namespace pelledor.mobile.Droid.Extensions.Syvania
{
    public class ExtendedScrollViewRenderer : Xamarin.Forms.Platform.Android.ScrollViewRenderer
    {
        private Android.Graphics.Bitmap _bitmapImageBackground;

        private ExtendedScrollView ExtendedScrollView => (ExtendedScrollView)Element;

        public ExtendedScrollViewRenderer(Context context) : base(context)
        {
        }

        protected override async void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            VerticalScrollBarEnabled = ExtendedScrollView.ShowVerticalScrollIndicator;
            HorizontalScrollBarEnabled = ExtendedScrollView.ShowHorizontalScrollIndicator;
            if (ExtendedScrollView.Bounces)
                OverScrollMode = Android.Views.OverScrollMode.Always;

            if (ExtendedScrollView.BackgroundImage != null)
            {
                _bitmapImageBackground = await new FileImageSourceHandler().LoadImageAsync(ExtendedScrollView.BackgroundImage, Context);
                // Width and Height may still be 0 before layout; OnSizeChanged draws the image
                // again once the view has its size.
                Background = new Android.Graphics.Drawables.BitmapDrawable(ResizeBitmap(_bitmapImageBackground, Width, Height));
            }
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            if (_bitmapImageBackground != null)
                Background = new Android.Graphics.Drawables.BitmapDrawable(ResizeBitmap(_bitmapImageBackground, w, h));
        }
        /// <summary>
        /// Scales the image uniformly so its width matches the view's Width and centers it
        /// vertically in a new bitmap. For example, a 540x800 image in a 1080x1920 view scales by 2
        /// to 1600 high and is drawn 160 pixels down.
        /// </summary>
        private Bitmap ResizeBitmap(Android.Graphics.Bitmap originalImage, int widthToScale, int heightToScale)
        {
            // Android cannot create a bitmap with a zero or negative side, so the target is kept
            // at least 1 by 1, as is needed before first layout.
            if (widthToScale <= 0) widthToScale = 1;
            if (heightToScale <= 0) heightToScale = 1;

            Android.Graphics.Bitmap resizedBitmap = Android.Graphics.Bitmap.CreateBitmap(widthToScale, heightToScale, Android.Graphics.Bitmap.Config.Argb8888);
            float oldWidth = originalImage.Width;
            float oldHeight = originalImage.Height;
            float scaleFactor = Width / oldWidth;
            float offsetX = 0;
            float offsetY = (Height - oldHeight * scaleFactor) / 2;
            Canvas canvas = new Canvas(resizedBitmap);
            Matrix matrix = new Matrix();
            // PreScale after PostTranslate applies the scale first and the translation second, so
            // offsetY is measured in already scaled pixels.
            matrix.PostTranslate(offsetX, offsetY);
            matrix.PreScale(scaleFactor, scaleFactor);
            Paint paint = new Paint();
            paint.FilterBitmap = true;
            canvas.DrawBitmap(originalImage, matrix, paint);
            return resizedBitmap;
        }
    }
}
