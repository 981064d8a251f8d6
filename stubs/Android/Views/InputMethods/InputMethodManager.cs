// Stands in for Android.Views.InputMethods.InputMethodManager: the soft keyboard, which the host does not have.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager
    {
        /// <summary>
        /// No keyboard is ever shown here, so there is none to hide.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }
}
