/*
 * Contract for an accommodation type named in French and English.
 */
namespace pelledor.common.Interfaces
{
    public interface IAccommodationTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
