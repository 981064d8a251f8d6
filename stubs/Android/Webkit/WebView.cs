// Stands in for Android.Webkit.WebView, WebSettings and WebViewClient: plain holders; the pages a Forms WebView shows are loaded by FormsAppCompatActivity.
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public int ContentHeight { get; }

        public WebViewClient WebViewClient { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }
    }

    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }
}
