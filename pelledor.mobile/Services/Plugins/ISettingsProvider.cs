/*
 * Exposes two read-write boolean flags for first launch and newsletter permission.
 */
namespace pelledor.mobile.Services.Plugins
{
    public interface ISettingsProvider 
    {
        bool IsFirstLaunch { get; set; }
        bool AskedPermissionForNewsletter { get; set; }
    }
}
