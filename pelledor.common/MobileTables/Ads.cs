/*
 * An ad with its target URL, the stored image's content type, file name and relative URL, and the
 * PagesAds rows that place it on pages.
 */
using System.Collections.Generic;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Ads : Entity, IAds
    {
        public string Url { get; set; }

        public string ImageContentType { get; set; }

        public string ImageFileName { get; set; }

        public string ImageRelativeUrl { get; set; }
        public virtual ICollection<PagesAds> PagesAds { get; set; }
    }
}
