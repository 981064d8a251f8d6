namespace pelledor.common.DTOs
{
	using System;
    using pelledor.common.MobileTables;

    /// <summary>
    /// Link row pairing one species with one place.
    /// </summary>
    public class SpeciesPlacesDTO
	{
        public Guid SpeciesId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
