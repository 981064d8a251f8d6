/*
 * Finds the ads shown on one ad page by walking three local tables in turn. Ad pages whose
 * ClassType equals the name give their ids, the PagesAds links for those ids give ad ids, and the
 * Ads rows with those ids are returned. Each step loads its rows fully and synchronously before
 * the next query is built.
 */
using System.Collections.Generic;
using System.Linq;
using pelledor.common.MobileTables;
using pelledor.mobile.Extensions;
using pelledor.mobile.Helpers;
using pelledor.mobile.Services.Data;

namespace pelledor.mobile.Services.Advertising
{
    /// <summary>
    /// Reads the ads linked through PagesAds to an ad page from the local tables.
    /// </summary>
    public class AdvertisingService : IAdvertisingService
    {
        private readonly IDatabaseTable<AdPage> _adPageDataTable;
        private readonly IDatabaseTable<PagesAds> _pagesAdsDataTable;
        private readonly IDatabaseTable<Ads> _adsDataTable;

        public AdvertisingService(DatabaseContext context)
        {
            _adPageDataTable = context.GetTable<AdPage>();
            _pagesAdsDataTable = context.GetTable<PagesAds>();
            _adsDataTable = context.GetTable<Ads>();
        }

        public IEnumerable<Ads> GetAdsForPage(string name)
        {
            // Several pages may share one ClassType, and all their ids are kept. A name with no
            // page leaves this empty, so the later steps also find nothing.
            var pageIds = AsyncHelpers.RunSync(() => _adPageDataTable.table.Where(x => x.ClassType == name).LoadAllAsync())
                .Select(x => x.Id);
            var adsIds = AsyncHelpers.RunSync(() => _pagesAdsDataTable.table.Where(x => pageIds.Contains(x.AdPageId)).LoadAllAsync())
                .Select(x => x.AdsId);
            // The filter tests membership, so an ad linked twice still comes back once.
            return AsyncHelpers.RunSync(() => _adsDataTable.table.Where(x => adsIds.Contains(x.Id)).LoadAllAsync());
        }
    }
}
