/*
 * Backs the settings screen, offering logout and account deletion when a user name is stored.
 * Deleting asks for confirmation and calls the register service with the stored user name. On
 * success it runs the same logout as the logout command. Logout deletes the stored credentials,
 * shows the logout address in a web view and, through a callback, returns the app to the login
 * page.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Xamarin.Forms;
using pelledor.mobile.Services.Authentication;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Helpers;
using pelledor.mobile.Resources;
using pelledor.mobile.Views;
using pelledor.mobile.Views.Session;
using System.Threading.Tasks;

namespace pelledor.mobile.ViewModels.More
{
    public class SettingsViewModel : BaseViewModel
    {
        #region Fields

        private readonly IPageService _pageService;
        private readonly IAuthenticationService _authenticationService;
        private readonly ICredentialsService _credentialsService;
        private readonly IRegisterService _registerService;

        #endregion

        #region Properties
        public bool DeleteAccountVisible { get; set; }
        public bool LogoutVisible { get; set; }

        public ICommand LogoutCommand { get; set; }

        public ICommand DeleteAccountCommand { get; set; }

        #endregion

        #region Constructors

        public SettingsViewModel(IPageService pageService, IAuthenticationService authenticationService, ICredentialsService credentialsService, IRegisterService registerService)
        {
            _pageService = pageService;
            _authenticationService = authenticationService;
            _credentialsService = credentialsService;
            _registerService = registerService;
            Title = Strings.Settings;
            // Both buttons are shown only when a user name is stored. These auto-properties are
            // set once here without change notification, so they do not follow later changes to
            // the credentials.
            DeleteAccountVisible = !string.IsNullOrEmpty(_credentialsService.Username);
            LogoutVisible = !string.IsNullOrEmpty(_credentialsService.Username);
            SetCommand();
        }

        #endregion

        #region Methods

        private void SetCommand()
        {
            LogoutCommand = new Command(async () => await ValvoviaLogout());
            DeleteAccountCommand = new Command(async () => await DeleteAccount());
        }

        private async Task DeleteAccount()
        {
            // Nothing happens unless the user picks Yes in the confirmation dialog.
            if (await Application.Current.MainPage.DisplayAlert(
                Strings.Settings_DeleteAccount,
                Strings.Settings_DeleteAccount_Text,
                Strings.Yes,
                Strings.No))
            {
                var deleteAccountResult = await _registerService.DeleteUserAccount(_credentialsService.Username);
                // On failure the result's Data is shown in the error message and the stored
                // credentials are kept.
                if (deleteAccountResult.Success)
                {
                    await ValvoviaLogout();
                }
                else
                    await Application.Current.MainPage.DisplayAlert("Erreur", $"Une erreur est survenu: {deleteAccountResult.Data}", "ok");
            }
        }
        /// <summary>
        /// Logout goes through a web view on the authentication service's logout address, so the
        /// server session ends as well as the local one, whose stored credentials are deleted.
        /// </summary>
        private async Task ValvoviaLogout()
        {
            var url = _authenticationService.LogoutUri;
            _credentialsService.DeleteCredentials();
            // The callback is passed as an expression tree of a string-to-Task function. The cast
            // gives the lambda that type instead of a delegate type.
            await _pageService.PushPageAsync<Views.WebView>(

                Strings.Settings_Logout,
                url,
                (Expression<Func<string, Task>>)(url => WebViewNavigating(url)));
        }

        /// <summary>
        /// The URL argument is not used. Any call marks the next launch as a first launch and sets
        /// the Login page through the page service.
        /// </summary>
        async Task WebViewNavigating(string url)
        {
            Settings.IsFirstLaunch = true;
            _pageService.SetPage<Login>();
        }

        #endregion
    }
}
