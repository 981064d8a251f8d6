/*
 * A start-to-end date window for one species at one place; both ids are strings here, unlike the
 * Guid ids in SpeciesPlaces.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesPlaceRules : Entity, ISpeciesPlaceRules
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Place_Id { get; set; }
        public virtual Places Place { get; set; }
        public string Species_Id { get; set; }
        public virtual Species Species { get; set; }
    }
}
