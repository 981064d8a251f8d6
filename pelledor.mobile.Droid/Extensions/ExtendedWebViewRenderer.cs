/*
 * Renders ExtendedWebView with a half-transparent white background. When SizeToContent is set, it
 * also attaches a page client that copies the native content height into HeightRequest after each
 * page load, so layout can grow the Forms view to fit its content.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Webkit;
using Xamarin.Forms.Platform.Android;
using pelledor.mobile.Droid.Extensions;
using pelledor.mobile.Extensions.Syvania;
using WebView = Android.Webkit.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ExtendedWebView), typeof(ExtendedWebViewRenderer))]
namespace pelledor.mobile.Droid.Extensions
{
    public class ExtendedWebViewRenderer : WebViewRenderer
    {
        private ExtendedWebView ExtendedWebView => (ExtendedWebView)Element;

        public ExtendedWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // Alpha 127 of 255 makes the white background about half transparent.
            Control.SetBackgroundColor(new global::Android.Graphics.Color(255, 255, 255, 127));
            if (e.OldElement == null && ExtendedWebView.SizeToContent)
            {
                Control.SetWebViewClient(new ExtendedWebViewClient(ExtendedWebView));
                Control.Settings.JavaScriptEnabled = true;
            }
        }

        private class ExtendedWebViewClient : WebViewClient
        {
            private readonly ExtendedWebView _xWebView;

            public ExtendedWebViewClient(ExtendedWebView xWebView)
            {
                _xWebView = xWebView;
            }

            public override async void OnPageFinished(WebView view, string url)
            {
                if (_xWebView != null)
                {
                    // ContentHeight can still be 0 right after loading, so this waits at most ten
                    // times 100 ms, about one second, and then uses whatever height is reported,
                    // even 0.
                    for (var i = 10; view.ContentHeight == 0 && i > 0; i--)
                    {
                        await Task.Delay(100);
                    }
                    _xWebView.HeightRequest = view.ContentHeight;
                }

                base.OnPageFinished(view, url);
                
            }
        }
    }
}
