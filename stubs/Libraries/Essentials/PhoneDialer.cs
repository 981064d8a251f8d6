// Stands in for Xamarin.Essentials' PhoneDialer: the dialer is opened with a tel: URI, which the
// Launcher stand-in prints.
namespace Xamarin.Essentials
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Launcher.OpenAsync("tel:" + number);
        }
    }
}
