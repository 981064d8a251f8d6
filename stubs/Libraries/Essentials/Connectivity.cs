// Stands in for Xamarin.Essentials' Connectivity: the device is online unless DEVICE_OFFLINE=1.
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            Environment.GetEnvironmentVariable("DEVICE_OFFLINE") == "1" ? NetworkAccess.None : NetworkAccess.Internet;
    }
}
