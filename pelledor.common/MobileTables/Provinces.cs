/*
 * Stored province row with names; its CountryId is a string, unlike ProvinceDTO's Guid.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Provinces : Entity, IProvinces
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string CountryId { get; set; }
    }
}
