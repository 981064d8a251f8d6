using pelledor.mobile.ViewModels;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views
{
    public partial class LoadData : ViewPage<LoadDataViewModel>
    {
        public LoadData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading starts once the page shows; FetchData ends by replacing this page with Main.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.FetchData();
        }
    }
}
