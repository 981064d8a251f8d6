/*
 * Carries a recipe's bilingual names and its text sections, tied to one species by id.
 */
namespace pelledor.common.DTOs
{
    using System;

    public class RecipeDTO : EntityDTO
    {
        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public string Author { get; set; }

        public string Directions { get; set; }

        public string Details { get; set; }

        public string Suggestions {get;set;}

        public string Ingredients { get; set; }

        /// <summary>
        /// Unlike HuntTipsDTO.SpeciesId this Guid is not nullable, so a recipe always holds some
        /// species id value.
        /// </summary>
        public Guid SpeciesId { get; set; }
    }

}
