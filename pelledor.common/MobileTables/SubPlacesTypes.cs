/*
 * A subtype of a place type with French and English names, linked to its PlacesTypes row by string
 * id and by navigation property.
 */
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SubPlacesTypes : Entity, ISubPlacesTypes
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string PlacesTypeId { get; set; }
        public virtual PlacesTypes PlacesType { get; set; }
    }
}
