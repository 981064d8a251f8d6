/*
 * Carries a hunting tip with French and English descriptions, an optional species link and the ids
 * of its linked URL titles.
 */
namespace pelledor.common.DTOs
{
    using System;
    using System.Collections.Generic;

    public class HuntTipsDTO : EntityDTO
    {
        public string Title { get; set; }

        public string Author { get; set; }

        public List<Guid> UrlTitleIds { get; set; }

        public Guid? SpeciesId { get; set; }

        public DateTime Published { get; set; }

        public string DescriptionFr { get; set; }

        public string DescriptionEn { get; set; }

        public HuntTipsDTO() {
            // The list starts empty so callers can add ids without a null check, though the public
            // setter can still replace it with null.
            UrlTitleIds = new List<Guid>();
        }
    }
}
