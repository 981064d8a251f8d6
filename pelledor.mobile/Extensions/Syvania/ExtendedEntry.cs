using Xamarin.Forms;

namespace pelledor.mobile.Extensions.Syvania
{
    /// <summary>
    /// An entry with an icon drawn left of its text and a tinted border; the Android renderer
    /// draws both.
    /// </summary>
    public class ExtendedEntry : Entry
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ExtendedEntry));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ExtendedEntry), Color.Default);

        public static readonly BindableProperty ImageWidthProperty =
            BindableProperty.Create(nameof(ImageWidth), typeof(int), typeof(ExtendedEntry), 20);

        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight), typeof(int), typeof(ExtendedEntry), 20);

        public static readonly BindableProperty PaddingRightProperty =
            BindableProperty.Create(nameof(PaddingRight), typeof(int), typeof(ExtendedEntry), 0);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ExtendedEntry), default(Thickness));

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Icon size in device-independent units.
        /// </summary>
        public int ImageWidth
        {
            get => (int)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }

        public int ImageHeight
        {
            get => (int)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        /// <summary>
        /// Gap between the icon and the text, in device-independent units.
        /// </summary>
        public int PaddingRight
        {
            get => (int)GetValue(PaddingRightProperty);
            set => SetValue(PaddingRightProperty, value);
        }

        /// <summary>
        /// Padding of the native field once an icon is set.
        /// </summary>
        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }
}
