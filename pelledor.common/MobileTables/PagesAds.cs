/*
 * Join row between an ad and an ad page, holding each side both as a Guid id and as a navigation
 * property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class PagesAds : Entity, IPagesAds
    {
        public Guid AdsId { get; set; }
        public virtual Ads Ads { get; set; }
        public Guid AdPageId { get; set; }
        public virtual AdPage AdPage { get; set; }
    }
}
