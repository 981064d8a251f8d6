 /*
  * Contract for a hunting tip, where SpeciesId is a required Guid even though HuntTipsDTO holds it
  * as nullable.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IHuntTips 
    {
        string Title { get; set; }
        string Author { get; set; }        
        Guid SpeciesId { get; set; }
        DateTime Published { get; set; }
        string DescriptionFr { get; set; }
        string DescriptionEn { get; set; }
 }
}
