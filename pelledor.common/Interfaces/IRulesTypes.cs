/*
 * Contract for a rules type with bilingual names and a nullable sort order.
 */
namespace pelledor.common.Interfaces
{
    public interface IRulesTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        int? order { get; set; }
    }
}
