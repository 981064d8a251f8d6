/*
 * Carries a rule with a bilingual name and description, an optional rules type, a sort number and
 * the ids of its linked URL titles.
 */
namespace pelledor.common.DTOs
{
    using System;
    using System.Collections.Generic;

    public class RulesDTO : EntityDTO
    {

        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public string DescriptionFr { get; set; }

        public string DescriptionEn { get; set; }

        public Guid? RulesTypeId { get; set; }

        public int order { get; set; }

        public List<Guid> UrlTitleIds { get; set; }

        public RulesDTO() {
            // The list starts empty so ids can be added without a null check.
            UrlTitleIds = new List<Guid>();
        }


    }
}
