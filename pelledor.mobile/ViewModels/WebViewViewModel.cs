/*
 * Backs a web view page. Init sets the title and source address and stores a callback, and the
 * navigating command forwards each URL to that callback. Init must run before the command is used,
 * because the command is only created there.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelledor.mobile.ViewModels
{
    public class WebViewViewModel : BaseViewModel
    {
        private string _source;
        private Func<string, Task> _webViewNavigatingFunc;

        public void Init(string title, string source, Func<string, Task> webViewNavigatingFunc)
        {
            Title = title;
            Source = source;
            _webViewNavigatingFunc = webViewNavigatingFunc;
            SetCommand();
        }

        public ICommand WebViewNavigatingCommand { get; set; }
        public string Source { get => _source; set => SetValue(ref _source, value); }

        private async Task WebViewNavigating(string url)
        {
            await _webViewNavigatingFunc(url);
        }

        private void SetCommand()
        {
            WebViewNavigatingCommand = new Command<string>(async (url) => await WebViewNavigating(url));
        }
    }
}
