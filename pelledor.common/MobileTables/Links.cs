/*
 * A link with French and English labels and a URL, on top of the entity base columns.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Links : Entity, ILinks
    {
        public string LabelFr { get; set; }
        public string LabelEn { get; set; }
        public string Url { get; set; }
    }
}
