/*
 * Stored accommodation type row: the shared entity columns plus French and English names.
 */
using pelledor.common.MobileTables;

namespace pelledor.common.Interfaces
{
    public class AccommodationTypes : Entity, IAccommodationTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
