 /*
  * Contract for an outfitter type named in French and English.
  */
 namespace pelledor.common.Interfaces
{
    public interface IOutfitterTypes
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
    }
}
