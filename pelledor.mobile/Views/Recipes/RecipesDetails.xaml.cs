/*
 * Shows one recipe, passing it to the view model once the XAML is loaded.
 */
using pelledor.mobile.ViewModels.Species.Recipes;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Recipes
{
    public partial class RecipesDetails : ViewPage<RecipesDetailsViewModel>
    {
        public RecipesDetails(common.MobileTables.Recipes recipe)
        {
            InitializeComponent();
            ViewModel.Init(recipe);
        }
    }
}
