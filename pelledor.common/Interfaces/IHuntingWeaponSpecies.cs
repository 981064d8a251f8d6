 /*
  * Contract for legal text and tips, each in French and English, about using a weapon on a
  * species.
  */
 namespace pelledor.common.Interfaces
{
    public interface IHuntingWeaponSpecies 
    {
        string LegalFr { get; set; }
        string LegalEn { get; set; }
        string TipsFr { get; set; }
        string TipsEn { get; set; }
    }
}
