using Xamarin.Forms;

namespace pelledor.mobile.Extensions.Syvania
{
    /// <summary>
    /// A frame drawn with a shadow by its Android renderer.
    /// </summary>
    public class ShadowFrame : Frame
    {
    }
}
