 /*
  * Contract for a species image with French and English labels, stored file details and the id of
  * its species.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface ISpeciesImages
    {
        string LabelFr { get; set; }
        string LabelEn { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
        Guid Species_Id { get; set; }
    }
}
