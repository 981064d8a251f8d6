/*
 * Carries a country's French and English names, plus a table-name constant.
 */
namespace pelledor.common.DTOs
{
    public class CountryDTO : EntityDTO
    {
        public string NameFr { get; set; }

        public string NameEn { get; set; }
        public const string TABLE_NAME = "Countries";
    }
}
