/*
 * Builds the territories menu: a map search entry, entries for outfitters, wildlife reserves and
 * zecs, a free territory entry, and this page's ads. For each of the three place-type entries, the
 * matching type is found by comparing each record's French name with the Display name on the
 * matching PlacesTypesEnum member. That type is then handed to the target page in a FilterModel
 * together with the entry's title.
 */
using System.Collections.ObjectModel;
using System.Linq;
using pelledor.mobile.Enums;
using pelledor.mobile.Helpers;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Advertising;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Views.Places;
using pelledor.mobile.Views.ZoneAndDistricts;
using pelledor.mobile.ViewModels.Species;
using pelledor.common.MobileTables;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlacesTypesViewModel : BaseNavigationViewModel
    {
        public PlacesTypesViewModel(
            IPageService pageService,
            IPlacesDataService placesDataService,
            IAdvertisingService advertisingService)  : base(pageService)
        {
            // ToList materializes the types once, so all three lookups below scan the same list.
            var placesTypes = placesDataService.GetPlacesTypes().ToList();
            var outfittersDisplayName = EnumExtensions.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>(PlacesTypesEnum.Outfitters);
            // SingleOrDefault returns null when no French name matches and throws when two types
            // share it. A missing Display attribute makes the compared name null.
            var outfittersType =
                placesTypes
                    ?.SingleOrDefault(
                        s => s.NameFr == outfittersDisplayName?.Name);

            var wildlifeDisplayName = EnumExtensions.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>(PlacesTypesEnum.WildlifeReserve);
            var wildlifeReserveType =
                placesTypes
                    ?.SingleOrDefault(
                        s => s.NameFr == wildlifeDisplayName?.Name);

            var zecsDisplayName = EnumExtensions.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>(PlacesTypesEnum.Zecs);
            var zecsType =
                placesTypes
                    ?.SingleOrDefault(
                        s => s.NameFr == zecsDisplayName?.Name);

            // Only the map search entry passes isHome: true, and it takes no arguments.
            AddItems(Strings.PlacesTypes_MapSearch,
                "icon__location.png",
                typeof(PlacesMap),
                isHome: true);
            // Each argument array holds a title followed by a FilterModel, the same pair
            // PlacesViewModel.Init takes. PlaceType is null if the lookup above found nothing.
            AddItems(Strings.Outfitters_Title,
                "icon__pourvoiries.png",
                typeof(OutfittersTypes), new object[]
                {
                   Strings.Outfitters_Title,
                    new FilterModel
                    {
                        PlaceType = outfittersType
                    }
                });
            // Wildlife reserves and zecs both open the generic Places page and differ only in
            // title and filter, while outfitters open OutfittersTypes.
            AddItems(Strings.Wildlife_Reserve_Title,
                "icon__reserves_fauniques.png",
                typeof(Views.Places.Places),
                new object[]
                {
                    Strings.Wildlife_Reserve_Title,
                    new FilterModel
                    {
                        PlaceType = wildlifeReserveType
                    }
                });
            AddItems(Strings.Zecs_Title,
                "icon__zecs.png",
                typeof(Views.Places.Places), new object[]
                {
                    Strings.Zecs_Title,
                    new FilterModel
                    {
                        PlaceType = zecsType
                    }
                });
            // Free territory is opened with no title argument and no filter.
            AddItems(Strings.Place_FreeTerritory_Title,
                "icon__lieux__hover.png",
                typeof(FreeTerritory));

            // "PlacesTypes" is this page's key for the advertising service.
            Ads = new ObservableCollection<Ads>(advertisingService.GetAdsForPage("PlacesTypes"));
            Title = Strings.Territories;
        }
        private ObservableCollection<Ads> _ads;
        public ObservableCollection<Ads> Ads
        {
            get { return _ads;}
            set { SetValue(ref _ads, value); }
        }


    }
}
