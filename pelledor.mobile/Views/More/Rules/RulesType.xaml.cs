/*
 * Lists the rule types and sends each tapped item to the view model's select command.
 */
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;

namespace pelledor.mobile.Views.More.Rules
{
    public partial class RulesType : ViewPage<RulesTypesViewModel>
    {
        public RulesType()
        {
            InitializeComponent();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
