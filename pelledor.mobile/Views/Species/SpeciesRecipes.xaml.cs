/*
 * Recipe list for one species; a tapped list item is passed as is to the view model's selection
 * command.
 */
using Xamarin.Forms;
using pelledor.mobile.ViewModels.Species.Recipes;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesRecipes : ViewPage<SpeciesRecipesViewModel>
    {
        public SpeciesRecipes(common.MobileTables.Species species)
        {
            InitializeComponent();
            ViewModel.Init(species);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Execute runs with no CanExecute check first.
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
