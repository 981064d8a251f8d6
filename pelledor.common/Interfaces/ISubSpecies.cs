/*
 * Contract for a bilingual subspecies tied to its species by a string id.
 */
namespace pelledor.common.Interfaces
{
    public interface ISubSpecies
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string Species_Id { get; set; }
    }
}
