/*
 * Carries an activity's French and English names and an integer season value.
 */
namespace pelledor.common.DTOs
{
    public class ActivityDTO : EntityDTO
    {
        public string NameFr { get; set; }
        public string NameEn { get; set; }
        public int Season { get; set; }
    }
}
