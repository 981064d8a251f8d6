/*
 * Sign-in page that initializes its view model once the XAML is loaded.
 */
using pelledor.mobile.ViewModels.Session;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Session
{
    public partial class Login : ViewPage<LoginViewModel>
    {
        public Login()
        {
            InitializeComponent();
            ViewModel.Init();
        }
    }
}
