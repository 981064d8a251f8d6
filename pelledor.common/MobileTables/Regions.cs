/*
 * Stored region row with French and English names.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Regions : Entity, IRegions
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
