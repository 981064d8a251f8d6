// Stands in for Android.Views.InputMethods.InputMethodManager: the soft keyboard, which the host does not have.
namespace Android.Views.InputMethods
{
    public class InputMethodManager
    {
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
        }
    }

    public enum ShowFlags
    {
        Forced = 2
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }
}
