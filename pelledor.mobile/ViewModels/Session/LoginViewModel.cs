/*
 * Drives the login screen. LoginCommand asks the authentication service for a login address and
 * opens it in an in-app web view, whose navigation callback watches for the redirect address that
 * ends the sign-in. When that address appears, the web view is popped and the URL goes to
 * ProcessResponse. On success the app moves to the LoadData page; on failure the first error is
 * shown. SignUpCommand pushes the registration page, and SkipLoginCommand goes straight to
 * LoadData without signing in. ErrorLabel and HasError carry any error until DismissErrorCommand
 * resets them.
 */
namespace pelledor.mobile.ViewModels.Session
{
    using System;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Xamarin.Forms;

    using pelledor.mobile.Services;
    using pelledor.mobile.Services.Authentication;
    using pelledor.mobile.Services.Credentials;
    using pelledor.mobile.Services.Interfaces;
    using pelledor.mobile.Services.Keyboard;
    using pelledor.mobile.Views;
    using pelledor.mobile.Views.Session;

    public class LoginViewModel : BaseViewModel
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IPageService _pageService;
        private readonly ICrossNetwork _networkService;
        private readonly IKeyboardService _keyboardService;

        private bool _hasError;
        private bool _isLoading;
        private string _source;
        private string _errorLabel = string.Empty;

        public LoginViewModel(
            IPageService pageService,
            IAuthenticationService authenticationService,
            ICrossNetwork networkService,
            IKeyboardService keyboardService)
        {
            _pageService = pageService;
            _authenticationService = authenticationService;
            _networkService = networkService;
            _keyboardService = keyboardService;

            // The command properties raise no change notification, so they are assigned here,
            // before anything can bind to them.
            SetCommand();

            Source = _authenticationService.LogoutUri;
        }

        /// <summary>
        /// Checks connectivity only. When the device is offline it shows the session network error,
        /// but it leaves every command enabled.
        /// </summary>
        public void Init()
        {
            if (!_networkService.IsOnline())
            {
                SetError(Resources.Strings.Error_Network_Connection_Required_Session);
            }
        }

        public string ErrorLabel
        {
            get
            {
                return _errorLabel;
            }
            set
            {
                SetValue(ref _errorLabel, value, nameof(ErrorLabel));
            }
        }

        public bool HasError
        {
            get
            {
                return _hasError;
            }
            set
            {
                SetValue(ref _hasError, value, nameof(HasError));
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                SetValue(ref _isLoading, value, nameof(IsLoading));
            }
        }

        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                SetValue(ref _source, value, nameof(Source));
            }
        }

        public string RegisterButtonText
        {
            get
            {
                return Resources.Strings.CreateAccount;
            }
        }

        public string LoginButtonText
        {
            get
            {
                return Resources.Strings.Login;
            }
        }

        public string SkipLoginButtonText
        {
            get
            {
                return Resources.Strings.SkipLogin;
            }
        }

        public ICommand LoginCommand { get; set; }

        public ICommand SignUpCommand { get; set; }

        public ICommand DismissErrorCommand { get; set; }

        public ICommand SkipLoginCommand { get; set; }

        private async Task SignUp()
        {
            await _pageService.PushPageAsync<SignUp>(null);
        }

        /// <summary>
        /// IsLoading covers only the wait for the login address and is turned off before the web
        /// view is pushed.
        /// </summary>
        private async Task ValvoviaLogin()
        {
            IsLoading = true;

            var loginUri = await _authenticationService.Login();

            IsLoading = false;

            // The cast is needed because a lambda has no type of its own when it is passed as an
            // object argument. The cast makes WebViewNavigating reach the page as an
            // Expression<Func<string, Task>>.
            await _pageService.PushPageAsync<Views.WebView>(Resources.Strings.Login_Title, loginUri, (Expression<Func<string, Task>>)(url => WebViewNavigating(url)));
        }

        private void ClearError()
        {
            HasError = false;
            ErrorLabel = string.Empty;
        }

        /// <summary>
        /// ErrorLabel is written before HasError is raised, so anything reacting to HasError
        /// already finds the new message.
        /// </summary>
        private void SetError(string message)
        {
            ErrorLabel = message;
            HasError = true;
        }

        /// <summary>
        /// Every URL the web view reports comes through here, and each one that does not contain
        /// the redirect address returns at once with no effect.
        /// </summary>
        private async Task WebViewNavigating(string url)
        {
            if (!url.Contains(AuthenticationService.REDIRECT_URL))
                return;

            // The keyboard is hidden and the web view is popped before ProcessResponse runs, so
            // the user is back on this page while the response is handled.
            _keyboardService.Hide();
            IsLoading = true;

            await _pageService.PopAsync(true);

            var result = await _authenticationService.ProcessResponse(url);
            if (!result.Success)
            {
                // The user stays on Login and sees the error.
                SetError(result.GetFirstError());
                IsLoading = false;
                return;
            }

            // Reached only when ProcessResponse succeeded; IsLoading is reset only on the failure
            // path above.
            _pageService.SetPage<LoadData>(null);
        }

        /// <summary>
        /// Public and also bound to SkipLoginCommand. It moves to LoadData without making any
        /// authentication call.
        /// </summary>
        public void SkipLogin()
        {
            _pageService.SetPage<LoadData>(null);
        }

        private void SetCommand()
        {
            LoginCommand = new Command(async () => await ValvoviaLogin());
            SignUpCommand = new Command(async () => await SignUp());
            SkipLoginCommand = new Command(SkipLogin);
            DismissErrorCommand = new Command(ClearError);
        }
    }
}
