/*
 * Carries a place type's French and English names.
 */
namespace pelledor.common.DTOs
{
    public class PlacesTypeDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
    }
}
