/*
 * A labelled image belonging to one recipe, with stored file details, and the recipe held both as
 * Recipes_Id and as a Recipe navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class RecipesImages : Entity, IRecipesImages
    {
        public string LabelFr { get; set; }
        public string LabelEn { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
        public Guid Recipes_Id { get; set; }
        public virtual Recipes Recipe { get; set; }
    }
}
