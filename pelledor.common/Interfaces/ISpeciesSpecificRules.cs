 /*
  * Contract for a titled rule text about a species, in French and English.
  */
 namespace pelledor.common.Interfaces
{
    public interface ISpeciesSpecificRules 
    {
        string LegalFr { get; set; }
        string LegalEn { get; set; }
        string Title { get; set; }
    }
}
