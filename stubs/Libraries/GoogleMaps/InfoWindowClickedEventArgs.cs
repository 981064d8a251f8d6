// Stands in for Xamarin.Forms.GoogleMaps' InfoWindowClickedEventArgs.
using System;

namespace Xamarin.Forms.GoogleMaps
{
    public class InfoWindowClickedEventArgs : EventArgs
    {
        public InfoWindowClickedEventArgs(Pin pin)
        {
            Pin = pin;
        }

        public Pin Pin { get; }
    }
}
