using Android.Content;
using Android.Views.InputMethods;
using Xamarin.Forms;
using pelledor.mobile.Services.Keyboard;

namespace pelledor.mobile.Droid.Services
{
    public class KeyboardService : IKeyboardService
    {
        /// <summary>
        /// Gets the input method manager through the Forms.Context activity and hides the keyboard
        /// from the window of the focused view.
        /// </summary>
        public void Hide()
        {
            var imm = Forms.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            imm.HideSoftInputFromWindow(((Android.App.Activity)Forms.Context).CurrentFocus?.WindowToken, HideSoftInputFlags.None);
        }
    }
}
