/*
 * Details page for one SpeciesDTO, which goes to the view model at construction; tapped list items
 * run its selection command.
 */
using Xamarin.Forms;
using pelledor.common.DTOs;
using pelledor.mobile.ViewModels.Species.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesDetails : ViewPage<SpeciesDetailViewModel>
    {
        public SpeciesDetails(SpeciesDTO speciesDto)
        {
            InitializeComponent();
            ViewModel.Init(speciesDto);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The tapped item itself is the command parameter, and Execute runs without a
            // CanExecute check first.
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
