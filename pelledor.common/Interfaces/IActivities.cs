 /*
  * Contract for an activity with bilingual names and an integer season value.
  */
 namespace pelledor.common.Interfaces
{
    public interface IActivities
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        int Season { get; set; }
    }
}
