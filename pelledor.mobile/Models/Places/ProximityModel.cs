using System.Collections.ObjectModel;

namespace pelledor.mobile.Models.Places
{
    /// <summary>
    /// A search radius around a position, in kilometres.
    /// </summary>
    public class ProximityModel
    {
        public int Distance { get; set; }

        /// <summary>
        /// Builds new instances on every call, so callers match entries by Distance.
        /// </summary>
        public static ObservableCollection<ProximityModel> GetProximityList()
        {
            return new ObservableCollection<ProximityModel>
            {
                new ProximityModel { Distance = 10 },
                new ProximityModel { Distance = 25 },
                new ProximityModel { Distance = 50 },
                new ProximityModel { Distance = 100 },
                new ProximityModel { Distance = 200 }
            };
        }
    }
}
