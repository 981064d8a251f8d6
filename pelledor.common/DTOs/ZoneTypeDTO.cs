namespace pelledor.common.DTOs
{
    using pelledor.common.Interfaces;

    /// <summary>
    /// Zone category with French and English names.
    /// </summary>
    public class ZoneTypeDTO : EntityDTO
    {
        
        public string NameFr { get; set; }

        public string NameEn { get; set; }


    }

}
