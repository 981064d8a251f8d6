// Stands in for Xamarin.Forms.GoogleMaps' Pin: a marker on the map, carrying its place or zone
// as BindingContext.
namespace Xamarin.Forms.GoogleMaps
{
    public class Pin : BindableObject
    {
        public Position Position { get; set; }

        public string Label { get; set; }

        public string Address { get; set; }

        public object Tag { get; set; }

        public BitmapDescriptor Icon { get; set; }

        public PinType Type { get; set; }

        public bool IsVisible { get; set; } = true;
    }
}
