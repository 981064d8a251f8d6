/*
 * Link row that joins one hunting weapon to one species zone rule, with the same two ids as
 * HuntingWeaponSpeciesZoneRulesDto.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class HuntingWeaponSpeciesZoneRules : Entity, IHuntingWeaponSpeciesZoneRules
    {
        public Guid HuntingWeaponId { get; set; }
        public Guid SpeciesZoneRulesId { get; set; }
    }
}
