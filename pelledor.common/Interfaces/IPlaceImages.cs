 namespace pelledor.common.Interfaces
{
    using System;
    /// <summary>
    /// Place image, with its captions as text like the labels in the other image contracts.
    /// </summary>
    public interface IPlaceImages
    {
        string LabelFr { get; set; }
        string LabelEn { get; set; }
        Guid Place_Id { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
    }
}
