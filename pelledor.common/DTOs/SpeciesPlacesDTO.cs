/*
 * Pairs one species id with one place id, so each instance is a single link.
 */
namespace pelledor.common.DTOs
{
	using System;

    public class SpeciesPlacesDTO
	{
        public Guid SpeciesId { get; set; }

        public Guid PlaceId { get; set; }
    }
}
