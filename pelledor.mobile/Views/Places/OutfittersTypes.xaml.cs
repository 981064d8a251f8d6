/*
 * Lists outfitter types for a title and a place filter given by the caller. The view model is
 * initialized after the XAML is loaded, and a tapped item goes to the select command.
 */
using pelledor.mobile.Models.Places;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;

namespace pelledor.mobile.Views.Places
{
    public partial class OutfittersTypes : ViewPage<OutfittersTypesViewModel>
    {
        public OutfittersTypes(string title, FilterModel filterModel)
        {
            InitializeComponent();
            ViewModel.Init(title, filterModel);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
