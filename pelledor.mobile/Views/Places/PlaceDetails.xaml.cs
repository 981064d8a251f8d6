using Autofac;
using pelledor.mobile.Services.Data;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Places
{
    public partial class PlaceDetails : ViewPage<PlaceDetailsViewModel>
    {
        public PlaceDetails(pelledor.common.MobileTables.Places place)
        {
            // Init runs first: it sets the tap commands without raising a change, so the bindings
            // must find them already set.
            ViewModel.Init(place);
            InitializeComponent();

            // Each section shows its own view model, set up with the same place before it is bound,
            // since several of them fill their fields without raising a change.
            var about = Startup.AppContainer.Container.Resolve<PlaceAboutViewModel>();
            about.Init(place);
            AboutSection.BindingContext = about;

            var informations = Startup.AppContainer.Container.Resolve<PlaceInformationsViewModel>();
            informations.Init(place);
            InformationsSection.BindingContext = informations;

            var activities = Startup.AppContainer.Container.Resolve<PlaceActivitiesViewModel>();
            activities.Init(place);
            ActivitiesSection.BindingContext = activities;

            AccommodationsServicesSection.BindingContext = new PlaceAccommodationsServicesViewModel(Startup.AppContainer.Container.Resolve<DatabaseContext>(), place);

            var speciesHuntTypes = Startup.AppContainer.Container.Resolve<PlaceSpeciesHuntTypesViewModel>();
            speciesHuntTypes.Init(place);
            SpeciesHuntTypesSection.BindingContext = speciesHuntTypes;
        }
    }
}
