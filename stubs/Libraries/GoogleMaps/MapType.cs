// Stands in for Xamarin.Forms.GoogleMaps' MapType.
namespace Xamarin.Forms.GoogleMaps
{
    public enum MapType
    {
        Street
    }
}
