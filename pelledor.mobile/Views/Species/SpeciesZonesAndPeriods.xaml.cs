using Autofac;
using Xamarin.Forms;
using pelledor.mobile.Interfaces;
using pelledor.mobile.ViewModels.Species;

namespace pelledor.mobile.Views.Species
{
    /// <summary>
    /// Three tabs for one species: its rules by zone (or district), its rules by weapon and its
    /// notes, each page with its own view model initialised with the species.
    /// </summary>
    public partial class SpeciesZonesAndPeriods : TabbedPage, IPage
    {
        public SpeciesZonesAndPeriods(common.MobileTables.Species species)
        {
            ViewModel = Startup.AppContainer.Container.Resolve<SpeciesZoneAndPeriodsViewModel>();
            InitializeComponent();
            ViewModel.Init(species);

            Children.Add(new ZoneRules.SpeciesZoneRules(species));
            Children.Add(new ZoneRules.SpeciesWeaponZoneRules(species));
            Children.Add(new SpeciesZoneAndPeriodsNote(species));
        }

        public SpeciesZoneAndPeriodsViewModel ViewModel
        {
            get { return (BindingContext as SpeciesZoneAndPeriodsViewModel); }
            set { BindingContext = value; }
        }
    }
}
