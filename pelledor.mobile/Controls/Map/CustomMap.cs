using System.Collections.Generic;

namespace pelledor.mobile.Controls.Map
{
    /// <summary>
    /// A map that also keeps the custom pins it was given.
    /// </summary>
    public class CustomMap : Xamarin.Forms.GoogleMaps.Map
    {
        public List<CustomPin> CustomPins { get; set; }
    }
}
