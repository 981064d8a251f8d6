/*
 * Stored activity row with French and English names and an integer season value, on top of the
 * shared entity columns.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Activities : Entity, IActivities
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public int Season { get; set; }
    }
}
