/*
 * Base image DTO with French and English labels and a URL string.
 */
namespace pelledor.common.DTOs
{
    public class ImageDTO : EntityDTO
    {
        public string LabelFr { get; set; }
        public string LabelEn { get; set; }
        public string Url { get; set; }
    }
}
