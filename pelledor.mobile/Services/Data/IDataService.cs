/*
 * Contract for reading whole lookup lists (rule types, recipes, place types, videos and regions)
 * as lists.
 */
using System.Collections.Generic;
using pelledor.common.MobileTables;

namespace pelledor.mobile.Services.Data
{
    public interface IDataService
    {
        IList<RulesTypes> GetRulesTypeList();
        IList<Recipes> GetRecipesList();
        IList<PlacesTypes> GetPlaceTypesList();
        IList<Videos> GetVideosList();
        IList<Regions> GetRegionsList();
    }
}
