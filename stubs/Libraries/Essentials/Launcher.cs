// Stands in for Xamarin.Essentials' Launcher: the app that would open the URI is the standard
// output, which reads "open <uri>".
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(new Uri(uri));
        }

        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("open " + uri.AbsoluteUri);
            return Task.CompletedTask;
        }
    }
}
