// Stands in for the renderer base classes of Xamarin.Forms.Platform.Android: plain holders of their element and native control; the host creates no renderer, so nothing calls them.
using System.ComponentModel;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class VisualElementRenderer<TElement> : global::Android.Views.View where TElement : VisualElement
    {
        public VisualElementRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Never assigned in this stub, so it stays null, unlike Xamarin.Forms, where SetElement
        /// sets it and calls OnElementChanged.
        /// </summary>
        public TElement Element { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        public ViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Never assigned here, so it stays null; Xamarin.Forms sets it through SetNativeControl.
        /// </summary>
        public TNativeView Control { get; private set; }
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }
    }

    public class WebViewRenderer : ViewRenderer<Xamarin.Forms.WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context)
        {
        }
    }

    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context)
        {
        }
    }

    public class ScrollViewRenderer : global::Android.Views.View
    {
        public ScrollViewRenderer(Context context) : base(context)
        {
        }

        public VisualElement Element { get; private set; }

        protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
        {
        }
    }
}
