/*
 * Reports online only when Xamarin.Essentials sees full internet access, not a local or
 * constrained network.
 */
using pelledor.mobile.Services.Interfaces;
using Xamarin.Essentials;

namespace pelledor.mobile.Services
{
    public class CrossNetwork : ICrossNetwork
    {
        public bool IsOnline() => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
