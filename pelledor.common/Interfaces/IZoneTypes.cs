 /*
  * Contract for a zone type named in French and English.
  */
 namespace pelledor.common.Interfaces
{
    public interface IZoneTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
