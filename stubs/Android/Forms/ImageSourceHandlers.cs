// Stands in for the image source handlers of Xamarin.Forms.Platform.Android: each reads its source's image and gives a Bitmap holding only its size.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
    }

    /// <summary>
    /// A file name names a drawable of the app, under Resources/drawable beside the program.
    /// </summary>
    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var path = Path.Combine(System.AppContext.BaseDirectory, "Resources", "drawable", ((FileImageSource)imagesource).File);
            if (!File.Exists(path))
                return Task.FromResult<Bitmap>(null);
            using (var stream = File.OpenRead(path))
            {
                return Task.FromResult(Bitmap.DecodePng(stream));
            }
        }
    }

    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using (var stream = await ((StreamImageSource)imagesource).Stream(cancelationToken))
            {
                return Bitmap.DecodePng(stream);
            }
        }
    }

    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using (var stream = await Device.PlatformServices.GetStreamAsync(((UriImageSource)imagesource).Uri, cancelationToken))
            {
                return Bitmap.DecodePng(stream);
            }
        }
    }
}
