/*
 * Carries a region's name in French and English.
 */
namespace pelledor.common.DTOs
{
    public class RegionDTO : EntityDTO
    {
        public string NameFr { get; set; }

        public string NameEn { get; set; }
    }
}
