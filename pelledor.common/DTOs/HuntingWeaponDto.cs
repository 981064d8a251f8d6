/*
 * Carries a hunting weapon's names, the ids of its species zone rules, and optionally the rule
 * objects themselves.
 */
using System;
using System.Collections.Generic;

namespace pelledor.common.DTOs
{
    public class HuntingWeaponDto
    {
        public Guid Id { get; set; }

        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public List<Guid> SpeciesZoneRuleIds { get; set; }

        public List<SpeciesZoneRulesDTO> SpeciesZoneRules { get; private set; }

        /// <summary>
        /// SetZone is the only way to fill SpeciesZoneRules, because its setter is private; it
        /// stores the list reference it is given.
        /// </summary>
        public void SetZone(List<SpeciesZoneRulesDTO> dto) => SpeciesZoneRules = dto;

    }
}
