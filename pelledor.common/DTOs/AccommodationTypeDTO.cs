/*
 * Carries an accommodation type's French and English names and its list of places, which the
 * constructor starts as an empty list.
 */
using System.Collections.Generic;

namespace pelledor.common.DTOs
{
    public class AccommodationTypeDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public List<PlaceDTO> Places { get; set; }

        public AccommodationTypeDTO()
        {
            Places = new List<PlaceDTO>();
        }
    }
}
