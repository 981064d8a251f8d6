// Stands in for Android.App.ActivityAttribute: marks an activity for the manifest; MainLauncher marks the one Android starts.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public bool MainLauncher { get; set; }
    }
}
