/*
 * Carries a zone type's name in French and English.
 */
namespace pelledor.common.DTOs
{
    public class ZoneTypeDTO : EntityDTO
    {
        
        public string NameFr { get; set; }

        public string NameEn { get; set; }


    }

}
