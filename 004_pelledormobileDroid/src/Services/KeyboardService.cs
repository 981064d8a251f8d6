using Android.Content;
using Android.Views.InputMethods;
using Xamarin.Forms;
using pelledor.mobile.Services.Keyboard;

namespace pelledor.mobile.Droid.Services
{
    public class KeyboardService : IKeyboardService
    {
        public KeyboardService()
        {

        }

        /// <summary>
        /// Gets the input method manager through the Forms.Context activity.
        /// </summary>
        public void Hide()
        {
            var imm = Forms.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
        }
    }
}
