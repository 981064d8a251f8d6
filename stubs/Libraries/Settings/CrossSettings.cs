// Stands in for Plugin.Settings' CrossSettings: the phone's preferences for the app.
namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static FileSettings Current { get; } = new FileSettings();
    }
}
