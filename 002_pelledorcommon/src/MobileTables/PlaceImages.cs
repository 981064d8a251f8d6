using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    /// <summary>
    /// Image of a place; its labels are Guid-typed here, unlike the string labels on other image
    /// tables.
    /// </summary>
    public class PlaceImages : Entity, IPlaceImages
    {
        public Guid LabelFr { get; set; }
        public Guid LabelEn { get; set; }
        public Guid Place_Id { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
    }
}
