/*
 * Renders ExtendedEntry as an Android text field whose background is tinted with BorderColor and
 * which can show an image at its left edge. The image is loaded from the Forms ImageSource and
 * scaled to ImageWidth by ImageHeight, converted from device-independent units to pixels. It is
 * then widened on the right by PaddingRight of transparent space and set as the left compound
 * drawable. Both steps run on first render and again whenever the matching bindable property
 * changes.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using pelledor.mobile.Extensions.Syvania;
using pelledor.mobile.Droid.Extensions.Syvania;

[assembly: ExportRenderer(typeof(ExtendedEntry), typeof(ExtendedEntryRenderer))]
namespace pelledor.mobile.Droid.Extensions.Syvania
{
    public class ExtendedEntryRenderer : EntryRenderer
    {
        public ExtendedEntryRenderer(Context context) : base(context)
        {

        }

        ExtendedEntry ExtendedEntry => (ExtendedEntry)Element;

        protected async override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            var targetEntry = Control;
            SetBorderColor(targetEntry, ExtendedEntry);

            if (Element == null || ExtendedEntry.Source == null)
                return;

            await SetImageSourceAsync(targetEntry, ExtendedEntry).ConfigureAwait(false);
        }

        protected override async void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == ExtendedEntry.SourceProperty.PropertyName)
            {
                await SetImageSourceAsync(Control, ExtendedEntry).ConfigureAwait(false);
            }

            if (e.PropertyName == ExtendedEntry.BorderColorProperty.PropertyName)
            {
                SetBorderColor(Control, ExtendedEntry);
            }
        }

        /// <summary>
        /// SrcAtop keeps the shape and alpha of the background drawable and paints BorderColor over
        /// its visible pixels, so the underline takes that color.
        /// </summary>
        private void SetBorderColor(FormsEditText targetEntry, ExtendedEntry model)
        {
            targetEntry.Background.SetColorFilter(model.BorderColor.ToAndroid(), PorterDuff.Mode.SrcAtop);
        }

        private async Task SetImageSourceAsync(FormsEditText targetEntry, ExtendedEntry model)
        {
            // A zero Handle means the native view is gone, so no drawable is set on it.
            if (targetEntry == null || targetEntry.Handle == IntPtr.Zero || model == null)
                return;


            var bitmap = await GetImageFromImageSource(model.Source, Context);
            // A null bitmap clears any earlier image from all four sides.
            if (bitmap == null)
                targetEntry.SetCompoundDrawables(null, null, null, null);
            else
            {
                // Example: ImageWidth 24 at density 2.0 gives a bitmap 48 pixels wide.
                var sizedBitmap = Bitmap.CreateScaledBitmap(bitmap, RequestToPixels(model.ImageWidth), RequestToPixels(model.ImageHeight), true);

                var imgDrawable = new BitmapDrawable(AddPaddingRightForBitmap(sizedBitmap, RequestToPixels(model.PaddingRight)));

                targetEntry.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
                targetEntry.SetCompoundDrawablesWithIntrinsicBounds(imgDrawable, null, null, null);
                // Padding is in device-independent units too and is turned into pixels.
                targetEntry.SetPadding(RequestToPixels((int)ExtendedEntry.Padding.Left), RequestToPixels((int)ExtendedEntry.Padding.Top), RequestToPixels((int)ExtendedEntry.Padding.Right), RequestToPixels((int)ExtendedEntry.Padding.Bottom));
            }
        }

        /// <summary>
        /// Picks the Xamarin.Forms Android handler that matches the runtime type of the source.
        /// File, stream and URI sources are supported, and any other type throws
        /// NotImplementedException.
        /// </summary>
        private async Task<Bitmap> GetImageFromImageSource(ImageSource imageSource, Context context)
        {
            IImageSourceHandler imageHandler;

            if (imageSource is FileImageSource)
                imageHandler = new FileImageSourceHandler();
            else if (imageSource is StreamImageSource)
                imageHandler = new StreamImagesourceHandler();
            else if (imageSource is UriImageSource)
                imageHandler = new ImageLoaderSourceHandler();
            else
                throw new NotImplementedException();

            return await imageHandler.LoadImageAsync(imageSource, context);
        }

        /// <summary>
        /// Draws the bitmap at the left of a new ARGB bitmap that is paddingRight pixels wider,
        /// leaving a transparent strip between the image and the text; for example, 48 px with 16
        /// px of padding gives 64 px.
        /// </summary>
        private Bitmap AddPaddingRightForBitmap(Bitmap bitmap, int paddingRight)
        {
            Bitmap bitmapResult = Bitmap.CreateBitmap(bitmap.Width + paddingRight, bitmap.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmapResult);
            canvas.DrawBitmap(bitmap, 0, 0, null);
            return bitmapResult;
        }

        /// <summary>
        /// Multiplies by the display density and truncates toward zero; for example, 15 at density
        /// 1.5 gives 22.5, which becomes 22.
        /// </summary>
        private int RequestToPixels(int sizeRequest)
        {
            return (int)(sizeRequest * Resources.DisplayMetrics.Density);
        }
    }
}
