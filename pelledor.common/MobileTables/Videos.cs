/*
 * A video with a title, a description and a Vimeo video id string.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Videos : Entity, IVideos
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string VimeoVideoId { get; set; }
    }
}
