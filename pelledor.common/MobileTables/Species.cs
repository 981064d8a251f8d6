/*
 * Stored species row holding text in French and English for description, presentation,
 * distribution, habitat, reproduction and diet. It also holds common names, size ranges, image
 * file details and notes, plus the species' zone rules and species-specific rules as collections.
 * FullName is the only member with logic, and it builds the French display name.
 */
using System;
using System.Collections.Generic;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Species : Entity, ISpecies
    {
        public virtual ICollection<SpeciesZoneRules> SpeciesZoneRules { get; set; }
        public virtual ICollection<SpeciesSpecificRules> SpeciesSpecificRules { get; set; }
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionEn { get; set; }
        public string PresentationFr { get; set; }
        public string PresentationEn { get; set; }
        public string RepartitionFr { get; set; }
        public string RepartitionEn { get; set; }
        public string HabitatFr { get; set; }
        public string HabitatEn { get; set; }
        public string ReproductionFr { get; set; }
        public string ReproductionEn { get; set; }
        public Guid SpeciesTypeId { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
        public string CommonNameFr { get; set; }
        public string CommonNameEn { get; set; }
        public string DietFr { get; set; }
        public string DietEn { get; set; }
        /// <summary>
        /// Each bound of weight, length and height is nullable, so a range may be unknown or open
        /// on either side.
        /// </summary>
        public decimal? MinWeight { get; set; }
        public decimal? MaxWeight { get; set; }
        public decimal? MinLength { get; set; }
        public decimal? MaxLength { get; set; }
        public decimal? MinHeight { get; set; }
        public decimal? MaxHeight { get; set; }
        public string AlsoKnownAs { get; set; }
        public string BinomialName { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// Uses only the French names: NameFr "Cerf" with CommonNameFr "Chevreuil" gives "Cerf
        /// (Chevreuil)", while a null or empty CommonNameFr gives NameFr alone.
        /// </summary>
        public string FullName => !string.IsNullOrEmpty(CommonNameFr) ? $"{NameFr} ({CommonNameFr})" : NameFr;
    }
}
