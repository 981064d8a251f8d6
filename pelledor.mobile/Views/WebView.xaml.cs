using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using pelledor.mobile.ViewModels;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views
{
    public partial class WebView : ViewPage<WebViewViewModel>
    {
        public WebView(string title, string url, Expression<Func<string, Task>> webViewNavigatingExpression)
        {
            InitializeComponent();
            ViewModel.Init(title, url, webViewNavigatingExpression.Compile());
        }

        /// <summary>
        /// Every address the web view goes to, redirects included, is handed to the caller's
        /// callback.
        /// </summary>
        private void WebView_OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            ViewModel.WebViewNavigatingCommand.Execute(e.Url);
        }
    }
}
