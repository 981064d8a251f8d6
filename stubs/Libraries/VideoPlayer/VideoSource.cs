// Stands in for Octane.Xamarin.Forms.VideoPlayer's VideoSource: where the player reads the video.
namespace Octane.Xamarin.Forms.VideoPlayer
{
    public class VideoSource
    {
        private VideoSource(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }

        public static VideoSource FromUri(string uri)
        {
            return new VideoSource(uri);
        }
    }
}
