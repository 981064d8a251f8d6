/*
 * Stored species type row with French and English names.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesTypes : Entity, ISpeciesTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
