// Stands in for Android.App.Activity: a screen whose life cycle the host (or Instrumentation) runs.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        /// <summary>
        /// Android gives an app its data folder before the app runs; here it is
        /// Environment.SpecialFolder.Personal, which .NET gives as empty while it does not exist.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        /// <summary>
        /// The host shows no native views, so none has the focus.
        /// </summary>
        public Android.Views.View CurrentFocus => null;
    }
}
