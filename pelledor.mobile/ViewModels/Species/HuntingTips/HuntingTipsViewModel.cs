/*
 * Lists the hunting tips for one species and opens a detail page for the tip the user picks. Init
 * must run before the list has content. It builds the display name from the species DTO and loads
 * the tips by the species Id, replacing the empty collection the field starts with.
 * SelectTipCommand hands the chosen tip to SelectTip, which pushes the tip details page and then
 * clears SelectedHuntTip.
 */
namespace pelledor.mobile.ViewModels.Species.HuntingTips
{
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    using pelledor.common.MobileTables;
    using pelledor.mobile.Services.Data.Species;
    using pelledor.mobile.Services.Interfaces;
    using pelledor.mobile.Views.Species;

    public class HuntingTipsViewModel : BaseViewModel
    {
        private readonly ISpeciesDataService _speciesDataService;
        private readonly IPageService _pageService;

        private string _fullName;
        private HuntTips _selectedHuntTip;
        /// <summary>
        /// Starts as an empty collection, so anything reading Tips before Init gets an empty list
        /// rather than null.
        /// </summary>
        private ObservableCollection<HuntTips> _tips = new ObservableCollection<HuntTips>();

        public HuntingTipsViewModel(ISpeciesDataService speciesDataService, IPageService pageService)
        {
            _speciesDataService = speciesDataService;
            _pageService = pageService;

            Title = Resources.Strings.HuntingTips_Title;

            SetCommands();
        }

        public ICommand SelectTipCommand { get; set; }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                SetValue(ref _fullName, value, nameof(FullName));
            }
        }

        public ObservableCollection<HuntTips> Tips
        {
            get
            {
                return _tips;
            }
            set
            {
                SetValue(ref _tips, value, nameof(Tips));
            }
        }

        public HuntTips SelectedHuntTip
        {
            get
            {
                return _selectedHuntTip;
            }
            set
            {
                SetValue(ref _selectedHuntTip, value, nameof(SelectedHuntTip));
            }
        }

        public void Init(common.MobileTables.Species dto)
        {
            // Adds the common name in parentheses only when it is non-empty. NameFr "A" with
            // CommonNameFr "B" gives "A (B)"; with CommonNameFr null or empty, the result is just
            // "A".
            FullName = !string.IsNullOrEmpty(dto.CommonNameFr) ? $"{dto.NameFr} ({dto.CommonNameFr})" : dto.NameFr;

            Tips = new ObservableCollection<HuntTips>(_speciesDataService.GetHuntingTips(dto.Id));
        }

        private void SetCommands()
        {
            // The typed Command passes its parameter straight to SelectTip as a HuntTips.
            SelectTipCommand = new Command<HuntTips>(async tip => await SelectTip(tip));
        }

        public async Task SelectTip(HuntTips tip)
        {
            // A null tip pushes nothing and leaves SelectedHuntTip unchanged.
            if (tip == null)
                return;

            await _pageService.PushPageAsync<SpeciesHuntingTipDetails>(tip);
            // Reset to null only after the push completes, leaving no tip selected.
            SelectedHuntTip = null;
        }
    }
}
