/*
 * Stored outfitter type row with French and English names.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class OutfitterTypes : Entity, IOutfitterTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
