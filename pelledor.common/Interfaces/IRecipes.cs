/*
 * Contract for a recipe with bilingual names, its text sections, one stored image and a species
 * id.
 */
namespace pelledor.common.Interfaces
{
    using System;

    public interface IRecipes
    {
        string NameFr { get; set; }

        string NameEn { get; set; }

        string Author { get; set; }

        string Introduction { get; set; }

        string Directions { get; set; }

        string Details { get; set; }

        string Suggestions { get; set; }

        string Ingredients { get; set; }

        string ImageContentType { get; set; }

        string ImageFileName { get; set; }

        string ImageRelativeUrl { get; set; }

        /// <summary>
        /// This id is named with an underscore, unlike SpeciesId on RecipeDTO, and RecipeDTO also
        /// has no Introduction or image fields.
        /// </summary>
        Guid Species_id { get; set; }

    }
}
