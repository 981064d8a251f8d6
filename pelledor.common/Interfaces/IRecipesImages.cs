/*
 * Contract for a recipe image with French and English labels, stored file details and the id of
 * its recipe.
 */
namespace pelledor.common.Interfaces
{
    using System;

    public interface IRecipesImages
    {
        string LabelFr { get; set; }

        string LabelEn { get; set; }

        string ImageContentType { get; set; }

        string ImageFileName { get; set; }

        string ImageRelativeUrl { get; set; }

        Guid Recipes_Id { get; set; }

    }
}
