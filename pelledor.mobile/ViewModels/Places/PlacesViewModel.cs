/*
 * Lists places for a filter and shows each one's straight-line distance from the current location.
 * The base list view model handles loading and detail navigation; it receives PlaceDetails and a
 * loader that forwards filter, search text and page number to GetPlaces. Filters are edited on a
 * modal page, which sends a new FilterModel back through MessagingCenter under "FilterPlaces".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using MoreLinq;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Models.Places;
using pelledor.mobile.Resources;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.Views.Places;

namespace pelledor.mobile.ViewModels.Places
{
    public class PlacesViewModel : BaseListViewModel<pelledor.common.MobileTables.Places, FilterModel>
    {
        public PlacesViewModel(IPlacesDataService placesDataService, IPageService pageService) : base(pageService, typeof(Views.Places.PlaceDetails), (filterModel, searchText, page) => placesDataService.GetPlaces(filterModel, searchText, page))
        {
            SetCommands();
        }

        public ICommand OpenFiltersCommand { get; set; }

        private string _filterModelSummary;
        public string FilterModelSummary
        {
            get { return _filterModelSummary; }
            set { SetValue(ref _filterModelSummary, value); }
        }

        public void Init(string title, FilterModel filterModel)
        {
            Title = title;
            FilterModel = filterModel;
            // Find runs before the loop so Items holds the loaded places. Distances are computed
            // only here, not after the filter callback's Find.
            Find();

            foreach (var place in Items)
            {
                if (!string.IsNullOrEmpty(place.GpsCoordinate))
                {
                    var latitude = 0d;
                    var longitude = 0d;
                    // Coordinates are "lat,long" with invariant-culture decimals; a missing part or
                    // a failed parse leaves 0.
                    double.TryParse(place.GpsCoordinate.Split(',')[0], NumberStyles.Number, CultureInfo.InvariantCulture,
                        out latitude);
                    double.TryParse(place.GpsCoordinate.Split(',').ElementAtOrDefault(1), NumberStyles.Number, CultureInfo.InvariantCulture,
                        out longitude);

                    // A coordinate of exactly zero on either axis counts as unparsed, and
                    // DistanceFrom keeps its previous value. For example, "46.81,-71.21" parses to
                    // 46.81 and -71.21; if the distance is 12.6 km, Convert.ToInt32 rounds it to
                    // 13, giving "13 kms".
                    if (longitude != 0 && latitude != 0)
                    {
                        var placeLocation = new Location(latitude, longitude);
                        place.DistanceFrom =
                            $"{Convert.ToInt32(Location.CalculateDistance(App.CurrentLocation.Latitude, App.CurrentLocation.Longitude, placeLocation, DistanceUnits.Kilometers))} kms";
                    }
                }else
                {
                    place.DistanceFrom = string.Empty;
                }

            }
        }

        private void SubscribeFilter()
        {
            // Unsubscribing first keeps a single handler per instance when the filter page is
            // opened again, so Find runs once per message.
            MessagingCenter.Unsubscribe<FilterModel>(this, "FilterPlaces");
            MessagingCenter.Subscribe<FilterModel>(this, "FilterPlaces",
                model =>
                {
                    FilterModel = model;
                    // A null model still replaces FilterModel, but no search is run.
                    if (model!= null)
                    {
                        Find();
                    }
                }, null);
        }

        private void SetCommands()
        {
            OpenFiltersCommand = new Command(() =>
            {
                SubscribeFilter();

                // The subscription is registered before the modal opens so a filter sent from it
                // is received. The current FilterModel is passed to the modal page.
                _pageService.PushModalAsync<PlaceFilters>(FilterModel);

            });
        }




    }
}
