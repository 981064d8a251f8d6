/*
 * Contract for a link with French and English labels and a URL.
 */
namespace pelledor.common.Interfaces
{
    public interface ILinks
    {
        string LabelFr { get; set; }
        string LabelEn { get; set; }
        string Url { get; set; }
    }
}
