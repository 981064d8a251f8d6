/*
 * Keeps two app flags in the device preferences through the Settings plugin. Each property reads
 * or writes the stored value directly, with no caching.
 */
using Plugin.Settings;

namespace pelledor.mobile.Helpers
{
    /// <summary>
    /// App flags kept in the device preferences, so they survive a restart.
    /// </summary>
    public static class Settings
    {
        private const string IsFirstLaunchKey = "is_first_launch";
        private const string AskedPermissionForNewsletterKey = "asked_permission_for_newsletter";

        public static bool IsFirstLaunch
        {
            // With no stored value this reads true, so a fresh install counts as a first launch
            // and App opens the sign-in page until something stores false.
            get => CrossSettings.Current.GetValueOrDefault(IsFirstLaunchKey, true);
            set => CrossSettings.Current.AddOrUpdateValue(IsFirstLaunchKey, value);
        }

        public static bool AskedPermissionForNewsletter
        {
            get => CrossSettings.Current.GetValueOrDefault(AskedPermissionForNewsletterKey, false);
            set => CrossSettings.Current.AddOrUpdateValue(AskedPermissionForNewsletterKey, value);
        }
    }
}
