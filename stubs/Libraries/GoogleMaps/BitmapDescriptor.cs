// Stands in for Xamarin.Forms.GoogleMaps' BitmapDescriptor: a pin's icon, here the default
// marker in a colour.
namespace Xamarin.Forms.GoogleMaps
{
    public class BitmapDescriptor
    {
        internal BitmapDescriptor(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
