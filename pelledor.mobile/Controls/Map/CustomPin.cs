using Xamarin.Forms.GoogleMaps;

namespace pelledor.mobile.Controls.Map
{
    /// <summary>
    /// Wraps the pin shown on a CustomMap.
    /// </summary>
    public class CustomPin
    {
        public Pin Pin { get; set; }
    }
}
