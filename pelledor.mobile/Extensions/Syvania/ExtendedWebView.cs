using Xamarin.Forms;

namespace pelledor.mobile.Extensions.Syvania
{
    /// <summary>
    /// A web view whose height can follow the loaded page, as the Android renderer sets it.
    /// </summary>
    public class ExtendedWebView : WebView
    {
        public static readonly BindableProperty SizeToContentProperty =
            BindableProperty.Create(nameof(SizeToContent), typeof(bool), typeof(ExtendedWebView), false);

        public bool SizeToContent
        {
            get => (bool)GetValue(SizeToContentProperty);
            set => SetValue(SizeToContentProperty, value);
        }
    }
}
