/*
 * Contract for a hunting weapon named in French and English.
 */
namespace pelledor.common.Interfaces
{
    public interface IHuntingWeapon
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
