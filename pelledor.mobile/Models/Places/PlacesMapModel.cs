using Xamarin.Forms.GoogleMaps;

namespace pelledor.mobile.Models.Places
{
    /// <summary>
    /// A place's map pin with the "latitude,longitude" text it was placed from.
    /// </summary>
    public class PlacesMapModel
    {
        public Pin Pin { get; set; }
        public string GpsCoords { get; set; }
    }
}
