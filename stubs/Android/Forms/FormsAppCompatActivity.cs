// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the Android platform under Forms. It shows the application's pages, answers its alerts and loads what its web views show.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private static readonly HttpClient WebClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        private readonly object _shownPagesLock = new object();
        private readonly HashSet<WebView> _webViews = new HashSet<WebView>();
        private Application _application;
        private List<Page> _shownPages = new List<Page>();

        /// <summary>
        /// Raised, with the activity as sender, for every page that appears: the top page and the
        /// current page inside each container page, outermost first.
        /// </summary>
        public static event EventHandler<Page> PageAppeared;

        /// <summary>
        /// The innermost page shown: the top modal page, or else the main page, followed down
        /// through the current page of each navigation or tabbed page.
        /// </summary>
        public Page CurrentPage => _shownPages.LastOrDefault();

        /// <summary>
        /// Starts the application and shows its main page. From then on every page that becomes
        /// current appears and every page it hides disappears.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            _application = application;
            // MessagingCenter keeps its subscribers weakly: the subscriber is this activity, which
            // Forms.Context keeps.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            application.PropertyChanged += OnApplicationPropertyChanged;
            application.ModalPushed += (sender, e) => UpdateShownPages();
            application.ModalPopped += (sender, e) => UpdateShownPages();
            application.SendStart();
            UpdateShownPages();
        }

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                UpdateShownPages();
        }

        private void OnPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(NavigationPage.CurrentPage))
                UpdateShownPages();
        }

        private void UpdateShownPages()
        {
            List<Page> hidden, appearing;
            lock (_shownPagesLock)
            {
                var shown = new List<Page>();
                var page = _application.NavigationProxy.ModalStack.LastOrDefault() ?? _application.MainPage;
                for (; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                    shown.Add(page);

                hidden = _shownPages.Except(shown).Reverse().ToList();
                appearing = shown.Except(_shownPages).ToList();
                _shownPages = shown;
            }

            foreach (var page in hidden)
            {
                page.PropertyChanged -= OnPagePropertyChanged;
                ((IPageController)page).SendDisappearing();
            }

            foreach (var page in appearing)
            {
                page.IsPlatformEnabled = true;
                page.PropertyChanged += OnPagePropertyChanged;
                PageAppeared?.Invoke(this, page);
            }

            // A page's appearing may already change the pages shown; a page hidden meanwhile does
            // not appear.
            foreach (var page in appearing.Where(IsShown))
            {
                ((IPageController)page).SendAppearing();
                LoadWebViews(page);
            }
        }

        private bool IsShown(Element element)
        {
            while (element != null && !(element is Page))
                element = element.Parent;
            lock (_shownPagesLock)
            {
                return _shownPages.Contains(element);
            }
        }

        /// <summary>
        /// Each web view of the page loads its source when first shown and again whenever the
        /// source changes, as its renderer would.
        /// </summary>
        private void LoadWebViews(Page page)
        {
            foreach (var webView in ((IElementController)page).Descendants().OfType<WebView>())
            {
                if (!IsShown(webView))
                    continue;
                lock (_webViews)
                {
                    if (!_webViews.Add(webView))
                        continue;
                }
                webView.PropertyChanged += OnWebViewPropertyChanged;
                Load(webView);
            }
        }

        private void OnWebViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(WebView.Source))
                Load((WebView)sender);
        }

        /// <summary>
        /// Raises Navigating for the source's URL and then for every redirect, followed by hand.
        /// It stops when a handler cancels, at a page that is not a redirect, at a URL that is not
        /// http(s), or when the web view's page is no longer shown.
        /// </summary>
        private async void Load(WebView webView)
        {
            var url = (webView.Source as UrlWebViewSource)?.Url;
            while (url != null && IsShown(webView))
            {
                var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
                ((IWebViewController)webView).SendNavigating(args);
                if (args.Cancel || !(url.StartsWith("http://") || url.StartsWith("https://")))
                    return;
                url = await GetRedirectAsync(url);
            }
        }

        private static async Task<string> GetRedirectAsync(string url)
        {
            try
            {
                using (var response = await WebClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                {
                    var status = (int)response.StatusCode;
                    return status >= 300 && status < 400 && response.Headers.Location != null
                        ? new Uri(new Uri(url), response.Headers.Location).AbsoluteUri
                        : null;
                }
            }
            catch (HttpRequestException)
            {
                // A page that cannot be reached ends the loading, as the web view shows an error.
                return null;
            }
        }

        /// <summary>
        /// Prints the alert and answers it as a tap would: accept, or cancel when DEVICE_ALERTS is
        /// "cancel" or the alert has no accept button. Alerts of another application are not
        /// this activity's.
        /// </summary>
        private void OnAlert(Page sender, AlertArguments arguments)
        {
            Element element = sender;
            while (element != null && !(element is Application))
                element = element.Parent;
            if (element != _application)
                return;

            var accept = arguments.Accept != null && Environment.GetEnvironmentVariable("DEVICE_ALERTS") != "cancel";
            Console.WriteLine($"alert \"{arguments.Title}\": {arguments.Message} [{arguments.Accept}|{arguments.Cancel}] -> {(accept ? arguments.Accept : arguments.Cancel)}");
            arguments.SetResult(accept);
        }
    }
}
