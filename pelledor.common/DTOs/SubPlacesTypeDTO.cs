/*
 * Carries a bilingual subtype name and its parent places type, held both as an id and as an
 * optional nested object.
 */
namespace pelledor.common.DTOs
{
    using System;

    public class SubPlacesTypeDTO : EntityDTO
    {

        public string NameFr { get; set; }

        public string NameEn { get; set; }

        public Guid PlacesTypeId { get; set; }

        public PlacesTypeDTO PlacesType { get; set; }


    }
}
