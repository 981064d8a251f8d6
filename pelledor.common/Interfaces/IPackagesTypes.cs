/*
 * Contract for a package type named in French and English.
 */
namespace pelledor.common.Interfaces
{
    public interface IPackagesTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
