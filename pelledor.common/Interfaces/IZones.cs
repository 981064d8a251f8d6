/*
 * Contract for a zone with names, codes, ordering numbers, a district flag, one stored image and
 * coordinates.
 */
namespace pelledor.common.Interfaces
{

    public interface IZones
    {
        string NameFr { get; set; }
        string NameEn { get; set; }
        string Abbr { get; set; }
        string Code { get; set; }
        int Priority { get; set; }
        int Order { get; set; }
        bool IsDistrict { get; set; }
        string ImageContentType { get; set; }
        string ImageFileName { get; set; }
        string ImageRelativeUrl { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        /// <summary>
        /// The type and province ids are strings here, while ZoneDTO holds them as Guids.
        /// </summary>
        string ZoneTypeId { get; set; }
        string ProvinceId { get; set; }
    }
}
