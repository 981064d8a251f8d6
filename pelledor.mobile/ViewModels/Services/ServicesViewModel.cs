/*
 * Shows a paged, searchable list of places for one service category, filtered by region, with a
 * button that opens a related web link. Paging and search come from BaseListViewModel, which is
 * given PlaceDetails as its detail page type and gets its data through the lambda passed in the
 * constructor. Init must run before any search: it sets the title, the button text and the link,
 * creates the FilterModel for the service type, and fills Regions with an all-regions entry in
 * front. Find then copies SelectedRegion into that FilterModel before the base search runs.
 */
namespace pelledor.mobile.ViewModels.Services
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    using pelledor.common.MobileTables;
    using pelledor.mobile.Enums;
    using pelledor.mobile.Models.Places;
    using pelledor.mobile.Services.Data.PlacesAndActivites;
    using pelledor.mobile.Services.Interfaces;
    using pelledor.mobile.Views.Places;

    public class ServicesViewModel : BaseListViewModel<common.MobileTables.Places, FilterModel>
    {
        private readonly IPlacesDataService _placesDataService;
        private ObservableCollection<Regions> _regions;
        private Regions _selectedRegion;
        private string _serviceButtonText;
        private string _serviceButtonLink;

        /// <summary>
        /// Returns a new Command on every read, and that command reads ServiceButtonLink only when
        /// it executes.
        /// </summary>
        public ICommand OpenServiceButtonLinkCommand
        {
            get
            {
                return new Command(async () => await OpenServiceLink());
            }
        }

        public string ServiceButtonText
        {
            get
            {
                return _serviceButtonText;
            }
            set
            {
                SetValue(ref _serviceButtonText, value, nameof(ServiceButtonText));
            }
        }

        public string ServiceButtonLink
        {
            get
            {
                return _serviceButtonLink;
            }
            set
            {
                SetValue(ref _serviceButtonLink, value, nameof(ServiceButtonLink));
            }
        }

        public ObservableCollection<Regions> Regions
        {
            get
            {
                return _regions;
            }
            set
            {
                SetValue(ref _regions, value, nameof(Regions));
            }
        }

        public Regions SelectedRegion
        {
            get
            {
                return _selectedRegion;
            }
            set
            {
                SetValue(ref _selectedRegion, value, nameof(SelectedRegion));
            }
        }

        /// <summary>
        /// The lambda forwards each filter, search text and page number to GetPlaces. It captures
        /// the constructor parameter because the field is not assigned until after the base
        /// constructor has run.
        /// </summary>
        public ServicesViewModel(IPlacesDataService placesDataService, IPageService pageService) : base(pageService, typeof(PlaceDetails), (filterModel, searchText, page) => placesDataService.GetPlaces(filterModel, searchText, page))
        {
            _placesDataService = placesDataService;
        }

        public void Init(string title, ServicesTypesEnum type, string serviceButtonText, string serviceButtonLink)
        {
            Title = title;

            ServiceButtonText = serviceButtonText;
            ServiceButtonLink = serviceButtonLink;

            // A new FilterModel is built on each Init, so any region or filter left from an
            // earlier Init is dropped.
            FilterModel = new FilterModel { ServiceType = type };

            var regions = _placesDataService.GetRegions().ToList();
            // The AllRegions entry goes in at index 0 and is also selected below, so it heads the
            // picker and is the starting selection.
            regions.Insert(0, FilterModel.AllRegions);

            Regions = new ObservableCollection<Regions>(regions);
            SelectedRegion = FilterModel.AllRegions;
        }

        private async Task OpenServiceLink()
        {
            // new Uri needs an absolute URI string, so ServiceButtonLink must hold a full address,
            // set through Init, before the command runs.
            await Browser.OpenAsync(new Uri(ServiceButtonLink));
        }

        protected override void Find()
        {
            // The region is copied here rather than in the SelectedRegion setter, so picking a
            // region changes FilterModel only at the next Find.
            FilterModel.Region = SelectedRegion;

            base.Find();
        }
    }
}
