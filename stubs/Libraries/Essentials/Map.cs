// Stands in for Xamarin.Essentials' Map: the map app is opened with a geo: URI, which the
// Launcher stand-in prints.
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Map
    {
        public static Task OpenAsync(double latitude, double longitude, MapLaunchOptions options)
        {
            var point = latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture);
            return Launcher.OpenAsync("geo:" + point + "?q=" + point + "(" + options.Name + ")");
        }
    }
}
