using System;
using pelledor.common.MobileTables;
using pelledor.mobile.Enums;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.Models.Places
{
    /// <summary>
    /// Criteria of the places lists (places, planner, services). A null criterion, or one whose Id
    /// is empty, does not filter.
    /// </summary>
    public class FilterModel : IFilterModel
    {
        /// <summary>
        /// Region and species start at their "all" entries, so a new model shows, and resets to, no filter.
        /// </summary>
        public FilterModel()
        {
            Region = AllRegions;
            Specie = AllSpecies;
        }

        public PlacesTypes PlaceType { get; set; }
        /// <summary>
        /// Set from ServiceType by the places data service.
        /// </summary>
        public SubPlacesTypes SubPlaceType { get; set; }
        public ServicesTypesEnum ServiceType { get; set; }
        public bool FpqMember { get; set; }
        public Regions Region { get; set; }
        public pelledor.common.MobileTables.Species Specie { get; set; }
        public DateTime? Date { get; set; }
        public HuntingWeapons HuntingWeapon { get; set; }
        public Activities Activity { get; set; }
        public ProximityModel Proximity { get; set; }
        public PositionModel Position { get; set; }
        public string Locality { get; set; }

        /// <summary>
        /// The "all" entries heading the pickers. They are built once per filter, so a picker
        /// holding one finds it again by reference.
        /// </summary>
        public Regions AllRegions { get; } = new Regions { Id = Guid.Empty, NameFr = "Toutes les régions", NameEn = "All regions" };
        public pelledor.common.MobileTables.Species AllSpecies { get; } = new pelledor.common.MobileTables.Species { Id = Guid.Empty, NameFr = "Toutes les espèces", NameEn = "All species" };
    }
}
