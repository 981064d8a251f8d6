using System;
using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data.HuntingWeapons
{
    public interface IHuntingWeaponDataService
    {
        IEnumerable<common.MobileTables.HuntingWeapons> GetHuntingWeapons();
        /// <summary>
        /// Returns the species' weapon rows, which carry the legal texts, not the weapons.
        /// </summary>
        IEnumerable<HuntingWeaponSpecies> GetHuntingWeapons(Guid speciesId);
    }
}
