/*
 * Contract for a place type named in French and English.
 */
namespace pelledor.common.Interfaces
{
    public interface IPlacesTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
