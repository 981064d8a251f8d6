using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    /// <summary>
    /// Image of a place, with its French and English captions.
    /// </summary>
    public class PlaceImages : Entity, IPlaceImages
    {
        public string LabelFr { get; set; }
        public string LabelEn { get; set; }
        public Guid Place_Id { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
    }
}
