/*
 * Stored package type row with French and English names.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class PackagesTypes : Entity, IPackagesTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
