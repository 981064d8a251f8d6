 namespace pelledor.common.Interfaces
{
    using System;
    /// <summary>
    /// Place image. The labels are declared as Guid, not as text like the labels in the other image
    /// contracts.
    /// </summary>
    public interface IPlaceImages
    {
        Guid LabelFr { get; set; }
        Guid LabelEn { get; set; }
        Guid Place_Id { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
    }
}
