 /*
  * Contract for a region named in French and English.
  */
 namespace pelledor.common.Interfaces
{
    public interface IRegions 
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
