/*
 * Lists the rules of one rules type. The XAML is loaded first, then the view model is given that
 * type, and a tapped item goes to the select command.
 */
using pelledor.common.MobileTables;
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;

namespace pelledor.mobile.Views.More.Rules
{
    public partial class Rules : ViewPage<RulesViewModel>
    {
        public Rules(RulesTypes rulesType)
        {
            InitializeComponent();
            ViewModel.Init(rulesType);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
