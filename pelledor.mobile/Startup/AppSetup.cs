/*
 * Builds the Autofac container that supplies the app's services and view models. Registrations use
 * Autofac's default instance-per-dependency lifetime, so each resolve gets a new object, except
 * for the singletons. DatabaseContext must be one because Initialize sets its client and GetTable
 * throws without it, so all consumers have to share the initialised instance. The frequently used
 * data services are singletons too. View models are registered only as their concrete types and
 * resolved as such. RegisterDependencies is virtual, so a subclass can replace or add
 * registrations before Build.
 */
using Autofac;
using pelledor.mobile.Services.Authentication;
using pelledor.mobile.Services.CrossSaveAndLoad;
using pelledor.mobile.Services.Data;
using pelledor.mobile.Services.Data.HuntingWeapons;
using pelledor.mobile.Services.Data.PlacesAndActivites;
using pelledor.mobile.Services.Data.Species;
using pelledor.mobile.Services.Data.Zones;
using pelledor.mobile.Services.Plugins;
using pelledor.mobile.ViewModels.Session;
using pelledor.mobile.Services;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Services.Image;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.ViewModels.Planner;
using pelledor.mobile.ViewModels.Services;
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.ViewModels.ZonesAndDistricts;
using pelledor.mobile.ViewModels.Species.ZoneRules;
using pelledor.mobile.ViewModels.Species.Recipes;
using pelledor.mobile.ViewModels.Species.HuntingTips;
using pelledor.mobile.ViewModels.Species.Species;
using pelledor.mobile.ViewModels;

namespace pelledor.mobile.Startup
{
    public class AppSetup
    {
        public IContainer CreateContainer()
        {
            // A new builder per call, so each CreateContainer returns an independent container
            // with its own singletons.
            var cb = new ContainerBuilder();

            //
            // Register Dependencies
            //
            RegisterDependencies(cb);
            // Build doesn't check constructor dependencies; an unregistered dependency shows up
            // only when a type needing it is resolved.
            return cb.Build();
        }

        protected virtual void RegisterDependencies(ContainerBuilder cb)
        {
            // Database
            cb.RegisterType<DatabaseContext>().AsSelf().As<IDatabaseContext>().SingleInstance();
            // A new SettingsProvider per resolve does no harm, since it reads and writes the
            // static Settings directly.
            cb.RegisterType<SettingsProvider>().As<ISettingsProvider>();
            cb.RegisterType<DataService>().As<IDataService>();
            cb.RegisterType<CrossSaveAndLoad>().As<ICrossSaveAndLoad>();
            cb.RegisterType<CrossNetwork>().As<ICrossNetwork>();
            // ImageService's constructor receives the CrossSaveAndLoad and CrossNetwork registered
            // just above; order within the builder doesn't matter as long as both are registered
            // before Build.
            cb.RegisterType<ImageService>().As<IImageService>();
            cb.RegisterType<PageService>().As<IPageService>();
            // Registered by fully qualified name; each consumer of IClientWrapper gets a new
            // HttpClientWrapper.
            cb.RegisterType<pelledor.mobile.Services.Clients.HttpClientWrapper>().As<pelledor.mobile.Services.Clients.IClientWrapper>();
            // Being per-dependency, each RegisterService instance reads the endpoint environment
            // variables when it's created.
            cb.RegisterType<RegisterService>().As<IRegisterService>();
            cb.RegisterType<AuthenticationService>().As<IAuthenticationService>();
            cb.RegisterType<SpeciesDataService>().As<ISpeciesDataService>();
            cb.RegisterType<pelledor.mobile.Services.Advertising.AdvertisingService>().As<pelledor.mobile.Services.Advertising.IAdvertisingService>();

            // Keep only 1 instance for frequently used datasource
            cb.RegisterType<HuntingWeaponDataService>().As<IHuntingWeaponDataService>().SingleInstance();
            // A singleton keeps whatever it got at its first resolve, including per-dependency
            // services injected into it, for the container's lifetime.
            cb.RegisterType<HuntingWeaponSpeciesZoneRulesDataService>().As<IHuntingWeaponSpeciesZoneRulesDataService>().SingleInstance();
            cb.RegisterType<PlacesDataService>().As<IPlacesDataService>().SingleInstance();
            cb.RegisterType<ZoneDataService>().As<IZoneDataService>().SingleInstance();
            cb.RegisterType<ZoneTypesDataService>().As<IZoneTypesDataService>().SingleInstance();
            cb.RegisterType<SpeciesZoneRulesDataService>().As<ISpeciesZoneRulesDataService>().SingleInstance();
            cb.RegisterType<ZonePlacesDataService>().As<IZonePlacesDataService>().SingleInstance();
            cb.RegisterType<SubSpeciesDataService>().As<ISubSpeciesDataService>().SingleInstance();

            // Database Initializer
            cb.RegisterType<AzureDataServicesInitializer>();

            // Planner
            cb.RegisterType<PlannerViewModel>();

            // Hunting tip
            cb.RegisterType<UrlTitreViewCellViewModel>();

            // More
            cb.RegisterType<MoreViewModel>();
            // Per-dependency view models: each resolve gives a fresh instance with no state left
            // from an earlier page.
            cb.RegisterType<VideoViewModel>();
            cb.RegisterType<VideosViewModel>();
            cb.RegisterType<ContactViewModel>();
            cb.RegisterType<RulesTypesViewModel>();
            cb.RegisterType<RulesViewModel>();
            cb.RegisterType<RulesDetailsViewModel>();
            cb.RegisterType<SunViewModel>();

            // Zone and district
            cb.RegisterType<ZoneAndDistrictsViewModel>();
            // The zone list, district list, map and detail view models are separate registrations,
            // each resolved on its own.
            cb.RegisterType<ZoneAndDistrictsMapViewModel>();
            cb.RegisterType<ZonesViewModel>();
            cb.RegisterType<DistrictsViewModel>();
            cb.RegisterType<ZonesDetailsViewModel>();

            // Species
            cb.RegisterType<SpeciesTypesViewModel>();
            // As with the other view models, two resolves of the same species view model never
            // return the same instance.
            cb.RegisterType<SpeciesViewModel>();
            cb.RegisterType<SpeciesFilterViewModel>();
            cb.RegisterType<SpeciesDetailViewModel>();
            cb.RegisterType<SpeciesHabitatViewModel>();
            cb.RegisterType<SpeciesIdentificationViewModel>();
            cb.RegisterType<SpeciesGearRegulationsViewModel>();
            cb.RegisterType<SpeciesZoneRulesViewModel>();
            cb.RegisterType<SpeciesWeaponZoneRulesViewModel>();
            cb.RegisterType<ZoneRulesFiltersViewModel>();
            cb.RegisterType<SpeciesRecipesViewModel>();
            cb.RegisterType<HuntingTipsViewModel>();
            cb.RegisterType<HuntingTipDetailsViewModel>();
            cb.RegisterType<SpeciesZoneAndPeriodsViewModel>();
            cb.RegisterType<SpeciesZoneAndPeriodsNoteViewModel>();
            cb.RegisterType<SpeciesSpecificRulesViewModel>();
            cb.RegisterType<SpeciesSpecificRuleViewModel>(); 
            cb.RegisterType<RecipesDetailsViewModel>();

            // Services
            cb.RegisterType<ServicesTypesViewModel>();
            cb.RegisterType<ServicesViewModel>();

            // Places
            cb.RegisterType<PlaceSpeciesHuntTypesViewModel>();
            cb.RegisterType<PlaceDetailsViewModel>();
            cb.RegisterType<PlacesViewModel>();
            cb.RegisterType<PlaceAboutViewModel>();
            cb.RegisterType<PlaceInformationsViewModel>();
            cb.RegisterType<PlaceActivitiesViewModel>();

            // Place filters
            cb.RegisterType<PlaceFiltersViewModel>();
            cb.RegisterType<PlaceFiltersMapViewModel>();
            cb.RegisterType<PlacesTypesViewModel>();
            cb.RegisterType<OutfittersTypesViewModel>();
            cb.RegisterType<PlacesMapViewModel>();
            cb.RegisterType<FreeTerritoryViewModel>();

            // Login/Signup
            cb.RegisterType<LoginViewModel>();
            cb.RegisterType<SignUpViewModel>();

            cb.RegisterType<LoadDataViewModel>();

            cb.RegisterType<WebViewViewModel>();
            // Settings and web view models are per-dependency too, so each page that opens them
            // starts from a new instance.
            cb.RegisterType<SettingsViewModel>();
        }
    }
}
