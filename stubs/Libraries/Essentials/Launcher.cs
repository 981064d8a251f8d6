// Stands in for Xamarin.Essentials' Launcher: the app that would open the URI is the standard
// output, which reads "open <uri>", as for the Browser.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            return Browser.OpenAsync(uri);
        }

        public static Task OpenAsync(Uri uri)
        {
            return Browser.OpenAsync(uri);
        }
    }
}
