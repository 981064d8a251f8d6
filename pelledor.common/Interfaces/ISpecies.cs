/*
 * Contract for a species with bilingual descriptive texts, a type id, one stored image, common
 * names, diet, nullable size and weight ranges, and extra naming notes. It mirrors most of the
 * scalar fields of SpeciesDTO, but it holds a single image by its file details instead of lists of
 * image ids.
 */
namespace pelledor.common.Interfaces
{
    using System;

    public interface ISpecies
    {
        /// <summary>
        /// This property is read-only, and each implementation decides how the full name is built.
        /// </summary>
        string FullName { get; }
        string NameFr { get; set; }
        string NameEn { get; set; }
        string DescriptionFr { get; set; }
        string DescriptionEn { get; set; }
        string PresentationFr { get; set; }
        string PresentationEn { get; set; }
        string RepartitionFr { get; set; }
        string RepartitionEn { get; set; }
        string HabitatFr { get; set; }
        string HabitatEn { get; set; }
        string ReproductionFr { get; set; }
        string ReproductionEn { get; set; }
        Guid SpeciesTypeId { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
        string CommonNameFr { get; set; }
        string CommonNameEn { get; set; }
        string DietFr { get; set; }
        string DietEn { get; set; }

        Decimal? MinWeight { get; set; }

        Decimal? MaxWeight { get; set; }

        Decimal? MinLength { get; set; }

        Decimal? MaxLength { get; set; }

        Decimal? MinHeight { get; set; }

        Decimal? MaxHeight { get; set; }

        string AlsoKnownAs { get; set; }
        //Nom binomial
        string BinomialName { get; set; }

        string Notes { get; set; }
    }
}
