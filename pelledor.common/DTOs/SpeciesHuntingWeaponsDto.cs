/*
 * Carries French and English legal text and tips about weapons for one species, which it refers to
 * only by id. Unlike most DTOs here it does not derive from EntityDTO.
 */
namespace pelledor.common.DTOs
{
    using System;

    public class SpeciesHuntingWeaponsDto
    {
        public Guid SpeciesId { get; set; }

        public string LegalFr { get; set; }

        public string LegalEn { get; set; }

        public string TipsFr { get; set; }

        public string TipsEn { get; set; }
    }
}
