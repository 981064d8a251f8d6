 /*
  * Contract for a link row that places an ad on an ad page.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IPagesAds
    {
        Guid AdsId { get; set; }
        Guid AdPageId { get; set; }
    }
}
