/*
 * Drives sign-in, skipping sign-in, sign-up, logout, account deletion and token expiry through a
 * freshly started app and its test servers, one RunningApp per test, disposed when the test ends.
 * The view models' private WebViewNavigating handlers are reached through NavigatingCallback,
 * which stands in for what a WebView page would call on each address it loads. Register and SignIn
 * both use the one Email, so what a test does to that account on the servers or in the credentials
 * store carries into its later steps. Most waits poll with PlacesTests.WaitUntil, because the
 * commands run their work without being awaited.
 */
using System.Linq.Expressions;
using System.Reflection;
using Autofac;
using pelledor.mobile.Helpers;
using pelledor.mobile.Models;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Authentication;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Startup;
using pelledor.mobile.ViewModels.Session;
using pelledor.mobile.Views;
using pelledor.mobile.Views.Session;
using Xunit;

namespace pelledor.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// The only account these tests use. The sign-up test's padded input must end up equal to
        /// it, and Register and SignIn both write it.
        /// </summary>
        private const string Email = "louis@example.com";

        [Fact]
        public async Task Signing_in_stores_the_users_tokens_and_name()
        {
            await using var app = await RunningApp.StartAsync();
            // The account the authority signs in: the last one created.
            await Register();
            // The cast throws if StartAsync left any page other than Login in front.
            var login = ((Login)app.CurrentPage).ViewModel;
            login.LoginCommand.Execute(null);

            // LoginCommand pushes this page through the generic PushPageAsync, a no-op here: it is
            // shown as it would be, and the platform follows the authority's redirect.
            var loginUrl = await RunningApp.Resolve<IAuthenticationService>().Login();
            // The WebView gets the login view model's own handler, so the authority's redirect
            // back to the app reaches that view model.
            await RunningApp.Resolve<IPageService>().PushAsync(new WebView(Strings.Login_Title, loginUrl, NavigatingCallback(login)));

            var credentials = RunningApp.Resolve<ICredentialsService>();
            // The tokens arrive after the redirect is handled, so the test polls until a user name
            // has been stored.
            await PlacesTests.WaitUntil(() => credentials.Username != "");
            Assert.Equal(Email, credentials.Username);
            Assert.False(login.HasError);
            // Storing the tokens does not replace the page in front: it is still Login.
            Assert.IsType<Login>(app.CurrentPage);
            Assert.NotEmpty(credentials.AccessToken);
            Assert.NotEmpty(credentials.RefreshToken);
            Assert.NotEmpty(credentials.IdentityToken);
            // True only while the stored expiry lies in the future.
            Assert.True(credentials.TokenValid());
        }

        [Fact]
        public async Task Skipping_sign_in_leads_to_the_data_loading_page_from_then_on()
        {
            await using var app = await RunningApp.StartAsync();
            var login = ((Login)app.CurrentPage).ViewModel;
            login.SkipLoginCommand.Execute(null);
            Assert.False(login.HasError);
            Assert.False(login.IsLoading);

            // SkipLoginCommand's SetPage<LoadData> is a no-op here: the page is set as it would be,
            // offline so that nothing is left running once Main shows.
            Environment.SetEnvironmentVariable("DEVICE_OFFLINE", "1");
            try
            {
                RunningApp.Resolve<IPageService>().SetPage(new LoadData());
                await app.WaitForPageAsync<Main>();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_OFFLINE", null);
            }

            // A new App built with the Android setup acts as a restart. Because its root page is
            // LoadData rather than Login, the skip has been remembered.
            var restarted = new mobile.App(new mobile.Droid.DroidAppSetup());
            Assert.IsType<LoadData>(((Xamarin.Forms.NavigationPage)restarted.MainPage).RootPage);
        }

        [Fact]
        public async Task Signing_up_creates_the_account_unless_a_field_is_wrong_or_it_exists()
        {
            await using var app = await RunningApp.StartAsync();
            // As Login's SignUpCommand builds the page.
            var page = new SignUp();
            await RunningApp.Resolve<IPageService>().PushAsync(page);
            var signUp = page.ViewModel;
            // "louis@example" is refused with Error_Invalid_Email, and no account is created.
            signUp.Email = "louis@example";
            signUp.Password = "Perdrix1!";
            signUp.FirstName = "Louis";
            signUp.LastName = "Tremblay";
            signUp.SelectedTown = signUp.Towns.First(town => town.Name == "Rimouski");
            signUp.AcceptNewsletter = true;
            signUp.UserAgreedToTermsAndConditions = true;

            await SignUp(signUp);
            Assert.Equal(Strings.Error_Invalid_Email, signUp.ErrorLabel);

            // The account is read back under the bare Email, so the spaces are trimmed before the
            // request is sent.
            signUp.Email = " " + Email + " ";
            await SignUp(signUp);
            Assert.False(signUp.HasError);
            // Reads the stored profile straight from the test servers, which answer at one address
            // for both URIs.
            var users = new Valvovia.Shared.ApiClient.UsersApiClient(new Uri(app.Servers.Url), new Uri(app.Servers.Url), Valvovia.Shared.Constants.Clients.ZONE_CHASSE, "secret");
            var read = await users.GetInformations(Email, Valvovia.Shared.Constants.ProvidersName.ZONE_CHASSE);
            Assert.Equal("Tremblay", read.Data["LastName"]);
            Assert.Equal("Rimouski", read.Data["Town"]);
            Assert.Equal(true, read.Data["AcceptNewsletter"]);

            // Signing up a second time with the same address gives Error_Account_Already_Exists.
            await SignUp(signUp);
            Assert.Equal(Strings.Error_Account_Already_Exists, signUp.ErrorLabel);
        }

        [Fact]
        public async Task Logging_out_forgets_the_user_and_deleting_the_account_removes_it()
        {
            await using var app = await RunningApp.StartAsync();
            await Register();
            var credentials = RunningApp.Resolve<ICredentialsService>();
            // Stores tokens directly so that the settings page sees a user and shows Logout.
            SignIn(credentials);
            // Set to false first, so that the later wait on IsFirstLaunch being true shows the
            // logout redirect set it.
            Settings.IsFirstLaunch = false;
            // As the More menu builds the page.
            var settings = new mobile.Views.More.Settings.Settings().ViewModel;
            Assert.True(settings.LogoutVisible);

            // Taken before LogoutCommand runs, because that command clears the stored user, as the
            // next assertion checks.
            var logoutUrl = RunningApp.Resolve<IAuthenticationService>().LogoutUri;
            settings.LogoutCommand.Execute(null);
            Assert.Equal("", credentials.Username);
            // LogoutCommand pushes this page through the generic PushPageAsync, a no-op here.
            await RunningApp.Resolve<IPageService>().PushAsync(new WebView(Strings.Settings_Logout, logoutUrl, NavigatingCallback(settings)));
            await PlacesTests.WaitUntil(() => Settings.IsFirstLaunch);
            Assert.True(Settings.IsFirstLaunch);

            // Logout cleared the user, so the user is signed in again before the account is
            // deleted.
            SignIn(credentials);
            settings.DeleteAccountCommand.Execute(null);
            await PlacesTests.WaitUntil(() => credentials.Username == "");
            Assert.Equal("", credentials.Username);
            // Registering Email again succeeds only because deletion removed the account on the
            // servers.
            Assert.True((await Register()).Success);
        }

        [Fact]
        public async Task Sign_up_shows_the_last_failing_check_and_sends_nothing()
        {
            await using var app = await RunningApp.StartAsync();
            // Each tuple holds the email, password, agreement flag and expected error. The third
            // fails all three checks yet shows the terms error, so the last failing check is the
            // one reported. The first shows that an email made only of spaces counts as missing.
            var cases = new[]
            {
                ("   ", "Perdrix1!", true, Strings.Error_Email_Required),
                (Email, "", true, Strings.Error_Password_Required),
                ("", "", false, Strings.Error_User_Must_Agree_To_Terms),
            };
            foreach (var (email, password, agreed, error) in cases)
            {
                var signUp = RunningApp.Resolve<SignUpViewModel>();
                signUp.Email = email;
                signUp.Password = password;
                signUp.UserAgreedToTermsAndConditions = agreed;
                await SignUp(signUp);
                Assert.Equal(error, signUp.ErrorLabel);
                Assert.True(signUp.HasError);
            }
            // Nothing was sent: the account can still be created.
            Assert.True((await Register()).Success);
        }

        [Fact]
        public async Task A_sign_in_that_ends_without_a_valid_code_shows_an_error_and_stores_nothing()
        {
            await using var app = await RunningApp.StartAsync();
            await Register();
            // Three redirects: one carrying an error, one with a code the authority does not know,
            // and one with no code at all.
            var redirects = new[]
            {
                "pelledormobile://signin-callback?error=access_denied",
                "pelledormobile://signin-callback?code=unknown&state=1",
                "pelledormobile://signin-callback?state=1",
            };
            // A proxy that records every IPageService call. Because it is registered in a child
            // scope, the LoginViewModel resolved from that scope gets it, and the final assertion
            // can show that SetPage was never called.
            var pages = DispatchProxy.Create<IPageService, PlacesTests.PageCalls>();
            using var scope = AppContainer.Container.BeginLifetimeScope(b => b.RegisterInstance(pages));
            foreach (var redirect in redirects)
            {
                var login = scope.Resolve<LoginViewModel>();
                var navigating = NavigatingCallback(login).Compile();

                // Addresses before the redirect are ignored.
                await navigating(await RunningApp.Resolve<IAuthenticationService>().Login());
                // Following the authority's own login address starts no loading.
                Assert.False(login.IsLoading);

                // Each bad redirect must leave Error_Occured and an empty user name.
                await navigating(redirect);
                Assert.Equal(Strings.Error_Occured, login.ErrorLabel);
                Assert.Equal("", RunningApp.Resolve<ICredentialsService>().Username);
                // The user stays on Login, not loading, with the error in view.
                Assert.False(login.IsLoading);
            }
            Assert.DoesNotContain(((PlacesTests.PageCalls)pages).Calls, x => x.Method.Name == "SetPage");
        }

        [Fact]
        public async Task A_token_is_valid_until_its_stored_expiry()
        {
            await using var app = await RunningApp.StartAsync();
            var credentials = RunningApp.Resolve<ICredentialsService>();
            // No token has been saved yet, so it is not valid.
            Assert.False(credentials.TokenValid());

            // An afternoon hour, which a 12-hour form would misread.
            var cases = new[]
            {
                (DateTime.Today.AddDays(1).AddHours(13).ToString("MM/dd/yyyy HH:mm:ss"), true),
                (DateTime.Now.AddMinutes(-1).ToString("MM/dd/yyyy HH:mm:ss"), false),
                ("never", false),
            };
            // Each case overwrites the stored token. For example, tomorrow at 13:00 is valid, one
            // minute ago has expired, and "never" cannot be parsed and counts as invalid.
            foreach (var (expiration, valid) in cases)
            {
                credentials.SaveToken(new AccessTokenDto { Token = "token", Expiration = expiration, Username = Email });
                Assert.Equal(valid, credentials.TokenValid());
            }
        }

        [Fact]
        public async Task Deleting_an_account_the_servers_do_not_know_keeps_the_user_signed_in()
        {
            await using var app = await RunningApp.StartAsync();
            var credentials = RunningApp.Resolve<ICredentialsService>();
            // There is no Register call in this test, so the servers have no account for the
            // stored user.
            SignIn(credentials);
            var alerts = new List<string>();
            var subscriber = new object();
            // DisplayAlert goes out as a MessagingCenter message, so the titles of all alerts are
            // collected here.
            Xamarin.Forms.MessagingCenter.Subscribe<Xamarin.Forms.Page, Xamarin.Forms.Internals.AlertArguments>(subscriber, Xamarin.Forms.Page.AlertSignalName, (page, alert) => alerts.Add(alert.Title));
            try
            {
                RunningApp.Resolve<mobile.ViewModels.More.SettingsViewModel>().DeleteAccountCommand.Execute(null);
                // Two alerts are expected: the delete confirmation, then an error titled "Erreur".
                // The user stays signed in.
                await PlacesTests.WaitUntil(() => alerts.Count == 2);
                Assert.Equal(new[] { Strings.Settings_DeleteAccount, "Erreur" }, alerts);
                Assert.Equal(Email, credentials.Username);
            }
            finally
            {
                // MessagingCenter is static, so the subscription is removed even when an assertion
                // fails.
                Xamarin.Forms.MessagingCenter.Unsubscribe<Xamarin.Forms.Page, Xamarin.Forms.Internals.AlertArguments>(subscriber, Xamarin.Forms.Page.AlertSignalName);
            }
        }

        /// <summary>
        /// Creates the Email account with a blank Town and the newsletter off. Callers check
        /// Success on the returned result.
        /// </summary>
        private static Task<mobile.Services.ServiceResult<string>> Register()
        {
            return RunningApp.Resolve<IRegisterService>().Register(Email, "Perdrix1!", "Louis", "Tremblay", null, new Town(), "", false);
        }

        /// <summary>
        /// Writes tokens for Email straight into the credentials store, without the authority. No
        /// expiry is given.
        /// </summary>
        private static void SignIn(ICredentialsService credentials)
        {
            credentials.SaveToken(new AccessTokenDto { Token = "token", RefreshToken = "refresh", IdentityToken = "identity", Username = Email });
        }

        private static async Task SignUp(SignUpViewModel signUp)
        {
            signUp.SignUpCommand.Execute(null);
            // SignUpCommand runs without being awaited, so the helper polls until IsLoading falls
            // back to false.
            await PlacesTests.WaitUntil(() => !signUp.IsLoading);
        }

        /// <summary>
        /// The callback a view model hands to the WebView page: url => WebViewNavigating(url).
        /// </summary>
        private static Expression<Func<string, Task>> NavigatingCallback(object viewModel)
        {
            // Builds url => viewModel.WebViewNavigating(url). GetMethod looks up the private
            // instance method by name, and Expression.Call throws if the view model has none.
            var url = Expression.Parameter(typeof(string), "url");
            var method = viewModel.GetType().GetMethod("WebViewNavigating", BindingFlags.NonPublic | BindingFlags.Instance);
            return Expression.Lambda<Func<string, Task>>(Expression.Call(Expression.Constant(viewModel), method, url), url);
        }
    }
}
