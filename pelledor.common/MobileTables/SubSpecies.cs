/*
 * A subspecies with French and English names, linked to its parent species by string id and by
 * navigation property.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SubSpecies : Entity, ISubSpecies
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string Species_Id { get; set; }
        public virtual Species Species { get; set; }
    }
}
