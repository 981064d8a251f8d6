/*
 * A page that can show ads, tagged by a ClassType string and linked to its ads through PagesAds
 * rows.
 */
using System.Collections.Generic;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class AdPage : Entity, IAdPage
    {
        public string ClassType { get; set; }
        public virtual ICollection<PagesAds> PagesAds { get; set; }
    }
}
