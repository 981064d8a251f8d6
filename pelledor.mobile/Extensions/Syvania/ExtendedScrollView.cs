/*
 * Declares bindable properties for a scroll view. Each CLR property only forwards to GetValue and
 * SetValue, so a value set by binding, style or code lands in the same store.
 */
using Xamarin.Forms;

namespace pelledor.mobile.Extensions.Syvania
{
    /// <summary>
    /// A scroll view with scroll bar and bounce settings and an optional background image, applied
    /// by the Android renderer.
    /// </summary>
    public class ExtendedScrollView : ScrollView
    {
        /// <summary>
        /// Defaults to true, as do the horizontal indicator and Bounces, so an instance with
        /// nothing set keeps its scroll bars and its bounce.
        /// </summary>
        public static readonly BindableProperty ShowVerticalScrollIndicatorProperty =
            BindableProperty.Create(nameof(ShowVerticalScrollIndicator), typeof(bool), typeof(ExtendedScrollView), true);

        public static readonly BindableProperty ShowHorizontalScrollIndicatorProperty =
            BindableProperty.Create(nameof(ShowHorizontalScrollIndicator), typeof(bool), typeof(ExtendedScrollView), true);

        public static readonly BindableProperty BouncesProperty =
            BindableProperty.Create(nameof(Bounces), typeof(bool), typeof(ExtendedScrollView), true);

        /// <summary>
        /// No default value is given, so the property reads null until it is set.
        /// </summary>
        public static readonly BindableProperty BackgroundImageProperty =
            BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(ExtendedScrollView));

        /// <summary>
        /// Each property's name matches the nameof argument of its BindableProperty, which is how
        /// XAML and bindings find the backing property.
        /// </summary>
        public bool ShowVerticalScrollIndicator
        {
            get => (bool)GetValue(ShowVerticalScrollIndicatorProperty);
            set => SetValue(ShowVerticalScrollIndicatorProperty, value);
        }

        public bool ShowHorizontalScrollIndicator
        {
            get => (bool)GetValue(ShowHorizontalScrollIndicatorProperty);
            set => SetValue(ShowHorizontalScrollIndicatorProperty, value);
        }

        public bool Bounces
        {
            get => (bool)GetValue(BouncesProperty);
            set => SetValue(BouncesProperty, value);
        }

        /// <summary>
        /// A file image, fitted to the view's width.
        /// </summary>
        public ImageSource BackgroundImage
        {
            get => (ImageSource)GetValue(BackgroundImageProperty);
            set => SetValue(BackgroundImageProperty, value);
        }
    }
}
