// Stands in for Xamarin.Essentials' Placemark: what reverse geocoding finds at a point.
namespace Xamarin.Essentials
{
    public class Placemark
    {
        public string Locality { get; set; }
    }
}
