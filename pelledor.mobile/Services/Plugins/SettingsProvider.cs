/*
 * Passes the first-launch and newsletter-prompt flags straight through to the static Settings
 * helper, with no caching.
 */
using pelledor.mobile.Helpers;

namespace pelledor.mobile.Services.Plugins
{
    public class SettingsProvider : ISettingsProvider
    {
        public bool IsFirstLaunch {
            get => Settings.IsFirstLaunch;
            set => Settings.IsFirstLaunch = value;
        }

        public bool AskedPermissionForNewsletter {
            get => Settings.AskedPermissionForNewsletter;
            set => Settings.AskedPermissionForNewsletter = value;
        }
    }
}
