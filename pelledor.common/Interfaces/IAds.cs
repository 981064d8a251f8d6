 /*
  * Contract for an ad with its target URL and the content type, file name and relative URL of its
  * stored image.
  */
 namespace pelledor.common.Interfaces
{
    public interface IAds
    {
        string Url { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
    }
}
