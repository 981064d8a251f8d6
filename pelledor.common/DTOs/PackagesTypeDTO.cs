/*
 * Carries a package type's French and English names.
 */
namespace pelledor.common.DTOs
{
    public class PackagesTypeDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
