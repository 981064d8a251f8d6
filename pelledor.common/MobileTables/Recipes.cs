/*
 * A recipe for one species with French and English names and an author. It keeps its directions,
 * details, suggestions, ingredients and introduction as text fields, along with the stored image's
 * content type, file name and relative URL. The species is referenced by Species_id only.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Recipes : Entity, IRecipes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string Author { get; set; }
        public string Directions { get; set; }
        public string Details { get; set; }
        public string Suggestions { get; set; }
        public string Ingredients { get; set; }
        public Guid Species_id { get; set; }
        public string Introduction { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
    }
}
