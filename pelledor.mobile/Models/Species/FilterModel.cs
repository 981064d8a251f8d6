using System;
using System.Collections.Generic;
using pelledor.common.DTOs;
using pelledor.common.MobileTables;
using pelledor.mobile.Enums;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.Models.Species
{
    /// <summary>
    /// Criteria of the species list and of the zone rules. A null criterion, or one whose Id is
    /// empty, does not filter.
    /// </summary>
    public class FilterModel : IFilterModel
    {
        /// <summary>
        /// Weapon and zone start at their "all" entries, so a new model shows, and resets to, no filter.
        /// </summary>
        public FilterModel()
        {
            HuntingWeapon = AllWeapons;
            Zone = AllZones;
        }

        public SpeciesTypes Type { get; set; }
        public DateTime? Date { get; set; }
        public HuntingWeapons HuntingWeapon { get; set; }
        public Zones Zone { get; set; }
        public SpeciesZoneRulesSort Sort { get; set; }
        public List<HuntingWeapons> HuntingWeaponDto { get; set; }
        public ZoneDTO ZoneDto { get; set; }

        /// <summary>
        /// The "all" entries heading the pickers, built once per filter.
        /// </summary>
        public HuntingWeapons AllWeapons { get; } = new HuntingWeapons { Id = Guid.Empty, NameFr = "Tous les engins", NameEn = "All weapons" };
        public SpeciesTypes AllTypes { get; } = new SpeciesTypes { Id = Guid.Empty, NameFr = "Tous les types", NameEn = "All types" };
        public Zones AllZones { get; } = new Zones { Id = Guid.Empty, NameFr = "Toutes les zones", NameEn = "All zones" };
    }
}
