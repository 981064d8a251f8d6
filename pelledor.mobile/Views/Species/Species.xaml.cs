/*
 * Species list for a FilterModel; a tapped list item goes to the view model's selection command.
 */
using Xamarin.Forms;
using pelledor.mobile.Models.Species;
using pelledor.mobile.ViewModels.Species.Species;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class Species : ViewPage<SpeciesViewModel>
    {
        public Species(FilterModel filterModel)
        {
            InitializeComponent();
            // The ViewPage base constructor has already resolved ViewModel, so it is set by the
            // time Init is called here.
            ViewModel.Init(filterModel);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
