// Stands in for Xamarin.Essentials' Permissions: the user grants every request, or denies it when
// DEVICE_PERMISSIONS=denied.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> RequestAsync<TPermission>()
        {
            return Task.FromResult(Environment.GetEnvironmentVariable("DEVICE_PERMISSIONS") == "denied"
                ? PermissionStatus.Denied
                : PermissionStatus.Granted);
        }

        public class LocationWhenInUse
        {
        }
    }
}
