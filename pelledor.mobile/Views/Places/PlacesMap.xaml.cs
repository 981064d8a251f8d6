/*
 * Shows places on a map with a checkbox per place type. On each appearance it loads the types
 * first, then the pins. Checkbox changes filter pin visibility using the checkbox's CustomId.
 */
using System;
using Xamarin.Forms;
using pelledor.mobile.XLabs.Ioc;
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.Extensions.Syvania;

namespace pelledor.mobile.Views.Places
{
    public partial class PlacesMap : ViewPage<PlacesMapViewModel>
    {
        /// <summary>
        /// Stays false until a checkbox is first unchecked. After that, every change, checked or
        /// unchecked, reaches the filter.
        /// </summary>
        private bool fromUserCheckedChanged;

        public PlacesMap()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            await ViewModel.SetPlacesTypes();
            await ViewModel.SetPins();
        }

        protected void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (e.Value == false)
            {
                fromUserCheckedChanged = true;
            }

            if (fromUserCheckedChanged)
            {
                Guid id = (sender as ExtendedCheckbox).CustomId;

                ViewModel.FilterPinsVisibilityBasedOnPlaceTypes(id);
            }
        }
    }
}
