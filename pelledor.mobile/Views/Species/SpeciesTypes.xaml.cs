/*
 * Species type list: the view model is told each time the page appears, ad taps open a browser,
 * and tapped items run the selection command.
 */
using System;
using pelledor.mobile.ViewModels.Species;
using pelledor.mobile.XLabs.Ioc;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace pelledor.mobile.Views.Species
{
    public partial class SpeciesTypes : ViewPage<SpeciesTypesViewModel>
    {
        public SpeciesTypes()
        {
            InitializeComponent();
            ViewModel.Init();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.OnAppearing();
        }

        public void OnAdsTapped(object sender, EventArgs e)
        {
            // The cast needs a tap gesture's TappedEventArgs; the parameter's text becomes the
            // Uri, and the browser task is left unawaited.
            var param = ((TappedEventArgs)e).Parameter;
            Browser.OpenAsync(new Uri(param.ToString()));
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectItemCommand.Execute(e.Item);
        }
    }
}
