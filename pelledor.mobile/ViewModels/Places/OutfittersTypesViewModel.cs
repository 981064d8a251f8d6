/*
 * Builds a two-row list that splits places into members and non-members, and each row opens the
 * places page with its own title and filter. Init must run after construction to set Title and
 * Items. Until then, _filterModel holds an empty FilterModel.
 */
using System.Collections.ObjectModel;
using Autofac;
using pelledor.mobile.Models;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Places;

namespace pelledor.mobile.ViewModels.Places
{
    public class OutfittersTypesViewModel : BaseNavigationViewModel
    {
        FilterModel _filterModel;

        public OutfittersTypesViewModel(IPageService pageService)
            : base(pageService)
        {
            _filterModel = new FilterModel();
        }

        public void Init(string title, FilterModel filterModel)
        {
            Title = title;
            _filterModel = filterModel;

            // Only PlaceType is copied from the incoming filter, with FpqMember forced to true. A
            // null filterModel gives a member filter whose PlaceType is null.
            var memberFilterModel      = new FilterModel
                                         {
                                             PlaceType = filterModel?.PlaceType,
                                             FpqMember = true
                                         };

            // The second row passes the caller's filter reference unchanged, including a null one.
            // The first row gets the new member-only filter.
            var viewModels = new ObservableCollection<SimpleViewCellModel>
                             {
                                 new SimpleViewCellModel
                                 {
                                     // Params holds the title first and the filter second, the
                                     // same pair the places page receives as its title and filter.
                                     Text       = Strings.FPQ_Member_Title,
                                     PageType   = typeof(Views.Places.Places),
                                     Params     = new object[]
                                                  {
                                                      Strings.FPQ_Member_Title,
                                                      memberFilterModel
                                                  }
                                 },
                                 new SimpleViewCellModel
                                 {
                                     Text       = Strings.Not_A_Member_Title,
                                     PageType   = typeof(Views.Places.Places),
                                     Params     = new object[]
                                                  {
                                                      Strings.Not_A_Member_Title,
                                                      _filterModel
                                                  }
                                 }
                             };

            Items = viewModels;
        }
    }
}
