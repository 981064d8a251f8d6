/*
 * Carries a zone's names, codes, coordinates, ordering numbers, type, province and linked place
 * ids, and the constructor starts the place list empty.
 */
namespace pelledor.common.DTOs
{
    using System;
    using System.Collections.Generic;

    public class ZoneDTO : EntityDTO
    {
       
        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public string Abbr { get; set; }

        public string Code { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// Priority and Order are two separate integers, and no range is checked on either here.
        /// </summary>
        public int Priority { get; set; }

        public int Order { get; set; }

        public Guid ZoneTypeId { get; set; }

        /// <summary>
        /// ZoneType and Province sit beside their ids, and this class does not keep the objects and
        /// the ids in step.
        /// </summary>
        public ZoneTypeDTO ZoneType { get; set; }

        public Guid ProvinceId { get; set; }

        public ProvinceDTO Province { get; set; }

        public bool IsDistrict { get; set; }

        public string ImageUrl { get; set; }
        
        public List<Guid> PlaceIds { get; set; }

        public ZoneDTO() {
            this.PlaceIds = new List<Guid>();
        }


    }
}
