/*
 * Link row that joins one species to one place by their Guid ids.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class SpeciesPlaces : Entity, ISpeciesPlaces
    {
        public Guid SpeciesId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
