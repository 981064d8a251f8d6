/*
 * Contract for a province with bilingual names, whose country id is a string rather than a Guid.
 */
namespace pelledor.common.Interfaces
{
    public interface IProvinces
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string CountryId { get; set; }
    }
}
