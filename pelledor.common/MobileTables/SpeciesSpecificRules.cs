/*
 * A titled piece of legal text in French and English for one species, referenced both by
 * Species_id and by a Species navigation property.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesSpecificRules : Entity, ISpeciesSpecificRules
    {
        public string LegalFr { get; set; }
        public string LegalEn { get; set; }
        public string Title { get; set; }
        public virtual Species Species { get; set; }
        public Guid Species_id { get; set; }
    }
}
