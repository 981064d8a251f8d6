/*
 * Sign-up page bound to a view model that its ViewPage base resolves; it takes no arguments.
 */
using pelledor.mobile.ViewModels.Session;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Session
{
    public partial class SignUp : ViewPage<SignUpViewModel>
    {
        public SignUp()
        {
            InitializeComponent();
        }
    }
}
