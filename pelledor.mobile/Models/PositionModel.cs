namespace pelledor.mobile.Models
{
    /// <summary>
    /// A point picked on the map, with the locality found for it (null when none was found).
    /// </summary>
    public class PositionModel
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Locality { get; set; }
    }
}
