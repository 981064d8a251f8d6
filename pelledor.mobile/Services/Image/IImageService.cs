/*
 * Declares URL-based image access returning a string or a Xamarin.Forms ImageSource, and a lookup
 * of placeholder paths.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace pelledor.mobile.Services.Image
{
    public interface IImageService
    {
        Task<string> SaveOrGetImage(string url);
        Task<ImageSource> GetAsImageSource(string url, PlaceholderType placeholderType = PlaceholderType.Regular);
        string GetPlaceholderPath(PlaceholderType type);
    }

    /// <summary>
    /// Members take implicit values 0 to 4 in declared order, so inserting one shifts any stored
    /// numbers.
    /// </summary>
    public enum PlaceholderType
    {
        Regular,
        Big,
        Featured,
        Galery,
        Banner
    }
}
