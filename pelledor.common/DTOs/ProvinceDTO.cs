/*
 * Carries a province's names plus its country, both as a nested object and as a CountryId.
 */
using System;

namespace pelledor.common.DTOs
{
    public class ProvinceDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public CountryDTO Country { get; set; }
        public Guid CountryId { get; set; }
    }
}
