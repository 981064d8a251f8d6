/*
 * Carries a species' bilingual descriptive texts and optional size and weight ranges. It holds its
 * type both as an id and as a nested object, plus lists of linked places, zone rules, weapon notes
 * and images. The constructor fills every list property so callers can add to them at once, while
 * the nested SpeciesType starts out null until something sets it.
 */
namespace pelledor.common.DTOs
{
    using System;
    using System.Collections.Generic;

    public class SpeciesDTO : EntityDTO
    {
        /// <summary>
        /// All five lists start empty, and no other member is initialised here.
        /// </summary>
        public SpeciesDTO() {
            PlaceIds = new List<Guid>();
            ImageIds = new List<Guid>();
            Images = new List<string>();
            ZoneRules = new List<SpeciesZoneRulesDTO>();
            HuntingWeapons = new List<SpeciesHuntingWeaponsDto>();
        }

        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public string DescriptionFr { get; set; }

        public string DescriptionEn { get; set; }

        /// <summary>
        /// SpeciesTypeId and SpeciesType are set separately, so nothing in this class keeps the id
        /// and the nested object matching.
        /// </summary>
        public Guid SpeciesTypeId { get; set; }

        public SpeciesTypeDTO SpeciesType { get; set; }

        public string CommonNameFr { get; set; }

        public string CommonNameEn { get; set; }

        public string DietFr { get; set; }

        public string DietEn { get; set; }

        /// <summary>
        /// Each Min/Max pair is nullable on both ends, so a range can be open on either side, and
        /// no check here ties Min to Max.
        /// </summary>
        public decimal? MinWeight { get; set; }

        public decimal? MaxWeight { get; set; }

        public decimal? MinLength { get; set; }

        public decimal? MaxLength { get; set; }

        public decimal? MinHeight { get; set; }

        public decimal? MaxHeight { get; set; }

        public string AlsoKnownAs { get; set; }
        //Nom binomial
        public string BinomialName { get; set; }

        public string Notes { get; set; }

        public string ImageUrl { get; set; }

        public string PresentationFr { get; set; }

        public string PresentationEn { get; set; }

        public string RepartitionFr { get; set; }

        public string RepartitionEn { get; set; }

        public string HabitatFr { get; set; }

        public string HabitatEn { get; set; }

        public string ReproductionFr { get; set; }

        public string ReproductionEn { get; set; }

        public List<Guid> PlaceIds { get; set; }

        public List<SpeciesZoneRulesDTO> ZoneRules { get; set; }

        public List<SpeciesHuntingWeaponsDto> HuntingWeapons { get; set; }

        /// <summary>
        /// Ids of the images of this species.
        /// </summary>
        public List<Guid> ImageIds { get; set; }

        /// <summary>
        /// Holds strings beside ImageIds, and this class does not tie the two lists together or
        /// keep them the same length.
        /// </summary>
        public List<string> Images { get; set; }
    }
}
