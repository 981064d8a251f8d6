/*
 * A zone with names, an abbreviation and a code, priority and order values, a district flag, image
 * details and a latitude and longitude point. Its zone type and province are held both as string
 * ids and as navigation properties, and it also holds a collection of its places.
 */
using System.Collections.Generic;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class Zones : Entity, IZones
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public string Abbr { get; set; }
        public string Code { get; set; }
        public int Priority { get; set; }
        public int Order { get; set; }
        public bool IsDistrict { get; set; }
        public string ImageUrl { get; set; }
        public string ImageContentType { get; set; }
        public string ImageFileName { get; set; }
        public string ImageRelativeUrl { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string ZoneTypeId { get; set; }
        public string ProvinceId { get; set; }

        public virtual ZoneTypes ZoneType { get; set; }
        public virtual Provinces Province { get; set; }
        public virtual ICollection<Places> Places { get; set; }
    }
}
