 /*
  * Contract for a video with a title, a description and a Vimeo video id.
  */
 namespace pelledor.common.Interfaces
{
    public interface IVideos 
    {
        string Title { get; set; }
        string Description { get; set; }
        string VimeoVideoId { get; set; }
    }
}
