/*
 * Contract for a species type named in French and English.
 */
namespace pelledor.common.Interfaces
{
    public interface ISpeciesTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
