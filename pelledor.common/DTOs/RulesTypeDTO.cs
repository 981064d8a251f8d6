/*
 * Carries a rules type's bilingual name and a non-nullable sort number.
 */
namespace pelledor.common.DTOs
{
    public class RulesTypeDTO : EntityDTO
    {

        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public int order { get; set; }

    }

}
