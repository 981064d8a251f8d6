/*
 * One link row that pairs a hunting weapon id with a species zone rule id.
 */
using System;

namespace pelledor.common.DTOs
{
    public class HuntingWeaponSpeciesZoneRulesDto
    {
        public Guid SpeciesZoneRulesId { get; set; }
        public Guid HuntingWeaponId { get; set; }
    }
}
