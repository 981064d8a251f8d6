/*
 * Plays one Vimeo video. Init sets the texts, resolves a playable stream address and prepares a
 * command that opens the video's page on the Vimeo site. The stream is found by fetching the
 * player's JSON config for the video id and taking the widest progressive file.
 */
using Octane.Xamarin.Forms.VideoPlayer;
using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Input;
using pelledor.mobile.Extensions;
using Xamarin.Forms;
using System.Linq;
using System.IO;
using Xamarin.Essentials;

namespace pelledor.mobile.ViewModels.More
{
	public class VideoViewModel : BaseViewModel
	{
		private string _videoTitle;
		private string _videoDescription;
		private VideoSource _source;
        public ICommand TapDownloadCommand { get; set; }

        public VideoViewModel() { }

        public void Init(string title, string videoTitle, string videoDescription, string videoId)
        {
            Title = title;
            VideoTitle = videoTitle;
            VideoDescription = videoDescription;
			Source = GetSource(videoId);
            TapDownloadCommand = new Command(async () =>
            {
                await Launcher.OpenAsync("https://vimeo.com/" + videoId);
            });
        }

        private VideoSource GetSource(string videoId)
        {
            try
            {
                // The base address can be overridden by the PELLEDOR_VIMEO_URL environment
                // variable. The config is read from /video/{id}/config under that base.
                var url = (Environment.GetEnvironmentVariable("PELLEDOR_VIMEO_URL") ?? "https://player.vimeo.com") + "/video/"+ videoId + "/config";

                using (var client = new HttpClient())
                {
                    // Waiting on Result makes Init block until the response arrives.
                    var responseString = client.GetStringAsync(url).Result;

                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(responseString)))
                    {
                        var vimeoVideo = (VimeoVideo)new DataContractJsonSerializer(typeof(VimeoVideo)).ReadObject(ms);

                        // Picks the widest file: with widths 640, 1280 and 960, the 1280 entry's
                        // url is used.
                        return VideoSource.FromUri(vimeoVideo.request.files.progressive.OrderByDescending(s => s.width).Select(s => s.url).FirstOrDefault());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, from the request through the parsing, leaves the source null.
                return null;
            }
        }
		public string VideoTitle
		{
			get { return _videoTitle; }
			set => SetValue(ref _videoTitle, value);
		}

		public string VideoDescription
		{
			get { return _videoDescription; }
			set => SetValue(ref _videoDescription, value);
		}

		public VideoSource Source
		{
			get { return _source; }
			set => SetValue(ref _source, value);
		}
	}
}
