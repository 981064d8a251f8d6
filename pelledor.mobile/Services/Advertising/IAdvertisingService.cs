using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Advertising
{
    public interface IAdvertisingService
    {
        /// <summary>
        /// name is the ClassType of the ad page.
        /// </summary>
        IEnumerable<Ads> GetAdsForPage(string name);
    }
}
