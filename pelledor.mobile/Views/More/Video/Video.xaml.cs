using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.More.Video
{
    public partial class Video : ViewPage<VideoViewModel>
    {
        public Video(string title, string videoTitle, string videoDescription, string videoId)
        {
            // Init runs first: it sets the Vimeo command without raising a change, so the binding
            // must find it already set.
            ViewModel.Init(title, videoTitle, videoDescription, videoId);
            InitializeComponent();
        }
    }
}
