/*
 * Carries a species type's name in French and English.
 */
namespace pelledor.common.DTOs
{
    public class SpeciesTypeDTO : EntityDTO
    {
        public string NameFr { get; set; }

        public string NameEn { get; set; }

    }
}
