 /*
  * Contract for a bilingual subplace type whose parent places type id is a string.
  */
 namespace pelledor.common.Interfaces
{
    public interface ISubPlacesTypes 
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string PlacesTypeId { get; set; }
    }
}
