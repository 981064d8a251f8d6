/*
 * Hunting tips list for one species; tapping a tip runs the view model's tip selection command
 * with that tip.
 */
using Xamarin.Forms;
using pelledor.mobile.ViewModels.Species.HuntingTips;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesHuntingTips : ViewPage<HuntingTipsViewModel>
    {
        public SpeciesHuntingTips(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // No CanExecute check comes first.
            ViewModel.SelectTipCommand.Execute(e.Item);
        }
    }
}
