/*
 * A dated hunting tip for one species, with a title, an author and French and English
 * descriptions; the species is referenced by Guid only.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class HuntTips : Entity, IHuntTips
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public Guid SpeciesId { get; set; }
        public DateTime Published { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionEn { get; set; }
    }
}
