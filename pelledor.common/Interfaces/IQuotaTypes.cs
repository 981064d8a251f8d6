 /*
  * Contract for a quota type named in French and English.
  */
 namespace pelledor.common.Interfaces
{
    public interface IQuotaTypes 
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
