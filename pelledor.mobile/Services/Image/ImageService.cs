/*
 * Resolves image URLs to locally cached files keyed by the URL's last path segment. SaveOrGetImage
 * returns a cached path, or downloads and saves the bytes itself. GetAsImageSource asks the save
 * service to fetch the URL only when online. It returns a bundled placeholder chosen by
 * PlaceholderType when the URL is empty or no file turns up.
 */
using System.Net.Http;
using System.Threading.Tasks;
using pelledor.mobile.Services.CrossSaveAndLoad;
using System.Linq;
using System;
using pelledor.mobile.Services.Interfaces;
using Xamarin.Forms;

namespace pelledor.mobile.Services.Image
{
    public class ImageService : IImageService
    {
        private readonly ICrossNetwork _networkService;
        private readonly ICrossSaveAndLoad _saveAndLoadService;

        public ImageService(ICrossSaveAndLoad saveAndLoadService, ICrossNetwork networkService)
        {
            _saveAndLoadService = saveAndLoadService;
            _networkService = networkService;
        }
        public async Task<string> SaveOrGetImage(string url)
        {
            // Keeps everything after the last '/', e.g. 'a/b/c.png' gives 'c.png'; with no '/',
            // LastIndexOf is -1 and the whole string is kept, and a trailing '/' gives an empty
            // name.
            var fileName = url.Substring(url.LastIndexOf("/") + 1, url.Length - url.LastIndexOf("/") - 1);


            // return the stored file if it already exists
            var file = await _saveAndLoadService.GetImage(fileName);

            if (file != null)
            {
                return file.Path;
            }

            using (HttpClient client = new HttpClient())
            {
                var bytes = await client.GetByteArrayAsync(new Uri(url));
                return await _saveAndLoadService.SaveImage(fileName, bytes);
            }
        }
        
        
        public async Task<ImageSource> GetAsImageSource(string url, PlaceholderType placeholderType = PlaceholderType.Regular)
        {
            if (string.IsNullOrEmpty(url))
            {
                return ImageSource.FromFile(GetPlaceholderPath(placeholderType));
            }
            
            // Uri.Segments of '/a/b/c.png' ends with 'c.png', which becomes the cache key; a
            // relative or malformed URL throws UriFormatException here.
            var filename = new Uri(url).Segments.LastOrDefault();
            
            var file = await _saveAndLoadService.GetImage(filename);
            // Offline with no cached file skips the download and falls through to the placeholder;
            // after Save, the file is looked up again by the same key.
            if (file == null && _networkService.IsOnline())
            {
                await _saveAndLoadService.Save(url);
                file = await _saveAndLoadService.GetImage(filename);
            }

            if (file != null)
            {
                return ImageSource.FromFile(file.Path);
            }
            
            return ImageSource.FromFile(GetPlaceholderPath(placeholderType));
        }

        public string GetPlaceholderPath(PlaceholderType type)
        {
            var path = default(string);
            // Each enum value maps to a bundled file name; any other value throws instead of
            // returning null.
            switch (type)
            {
                case PlaceholderType.Regular:
                    path = "thumb.png";
                    break;
                case PlaceholderType.Big:
                    path = "thumb__big_placeholder.png";
                    break;
                case PlaceholderType.Featured:
                    path = "thumb__featured_placeholder.png";
                    break;
                case PlaceholderType.Galery:
                    path = "thumb__galery_placeholder.png";
                    break;
                case PlaceholderType.Banner:
                    path = "thumb__banner_placeholder.png";
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
            return path;
        }
    }
}
