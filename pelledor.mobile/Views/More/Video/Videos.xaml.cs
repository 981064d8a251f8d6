/*
 * Video list page. The view model is initialized after the XAML is loaded, and a tapped item goes
 * to its select command.
 */
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;

namespace pelledor.mobile.Views.More.Video
{
    public partial class Videos : ViewPage<VideosViewModel>
    {
        public Videos()
        {
            InitializeComponent();
            ViewModel.Init();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
