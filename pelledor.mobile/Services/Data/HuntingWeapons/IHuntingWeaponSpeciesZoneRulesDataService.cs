using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data.HuntingWeapons
{
    public interface IHuntingWeaponSpeciesZoneRulesDataService
    {
        /// <summary>
        /// Returns the link rows between this weapon and the species zone rules.
        /// </summary>
        IEnumerable<HuntingWeaponSpeciesZoneRules> GetWithHuntingWeaponId(Guid huntingWeaponId);
    }
}
