// Stands in for Xamarin.Forms.GoogleMaps' BitmapDescriptorFactory.
namespace Xamarin.Forms.GoogleMaps
{
    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(Color color)
        {
            return new BitmapDescriptor(color);
        }
    }
}
