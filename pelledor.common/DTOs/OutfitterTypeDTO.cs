/*
 * Carries an outfitter type's French and English names and its places, with the place list
 * starting empty at construction.
 */
using System.Collections.Generic;

namespace pelledor.common.DTOs
{
    public class OutfitterTypeDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public List<PlaceDTO> Places { get; set; }

        public OutfitterTypeDTO()
        {
            Places = new List<PlaceDTO>();
        }
    }
}
