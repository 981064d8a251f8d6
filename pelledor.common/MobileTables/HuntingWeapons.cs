/*
 * A hunting weapon with its French and English names and the species zone rules that apply to it.
 */
using System.Collections.Generic;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class HuntingWeapons : Entity, IHuntingWeapon
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public virtual ICollection<SpeciesZoneRules> SpeciesZoneRules { get; private set; }

        /// <summary>
        /// SetZone is the only way to assign SpeciesZoneRules, whose setter is private; the list
        /// passed in becomes the collection itself.
        /// </summary>
        public void SetZone(List<SpeciesZoneRules> dto) => SpeciesZoneRules = dto;
    }
}
