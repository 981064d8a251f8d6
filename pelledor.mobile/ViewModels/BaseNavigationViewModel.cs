/*
 * Drives a menu whose rows derived classes add through AddItems. Choosing a row pushes the page
 * type stored on it, with its parameters. Rows flagged as needing location first request the
 * when-in-use location permission. If that permission is not granted, an alert is shown instead of
 * navigating. The selection is reset to null after each non-null choice, whether or not navigation
 * happened.
 */
using System.Windows.Input;
using pelledor.mobile.Models;
using pelledor.mobile.Services.Interfaces;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace pelledor.mobile.ViewModels
{
    public class BaseNavigationViewModel : BaseViewModel
    {
        private readonly IPageService _pageService;
        private SimpleViewCellModel _selectedItem;
        private ObservableCollection<SimpleViewCellModel> _items;

        public BaseNavigationViewModel(IPageService pageService)
        {
            _pageService = pageService;
            Items = new ObservableCollection<SimpleViewCellModel>();

            SelectItemCommand = new Command<SimpleViewCellModel>(async (x) => await SelectItem(x));
        }

        public ObservableCollection<SimpleViewCellModel> Items
        {
            get => _items;
            set => SetValue(ref _items, value);
        }

        public SimpleViewCellModel SelectedItem
        {
            get => _selectedItem;
            set => SetValue(ref _selectedItem, value);
        }
        public ICommand SelectItemCommand { get; }

        public async Task SelectItem(SimpleViewCellModel item)
        {
            if (item == null)
            {
                return;
            }

            if (item.RequireLocationPermission)
            {
                // The request may prompt the user. Any status other than Granted, such as Denied,
                // leads to the alert and no navigation.
                if (await Permissions.RequestAsync<Permissions.LocationWhenInUse>() != PermissionStatus.Granted)
                {
                    await Application.Current.MainPage.DisplayAlert("Permissions requises",
                        "Vous devez activer la géolocalisation dans les paramètres de l'application pour accéder à cette fonctionnalité.",
                        "Ok");
                }
                else
                {
                    await _pageService.PushPageAsync(item.PageType, item.Params);
                }
            }
            else
            {
                await _pageService.PushPageAsync(item.PageType, item.Params);
            }
            // This line is reached both after navigation and after the alert, so a row refused for
            // lack of permission is also deselected.
            SelectedItem = null;
        }

        /// <summary>
        /// The optional flags are false by default, so rows open without asking for location unless
        /// the caller sets it, and only the caller's home row is marked as such.
        /// </summary>
        protected void AddItems(string text, string image, Type pageType, object[] p = null, bool requireLocationPermission = false, bool isHome = false)
        {
            Items.Add(new SimpleViewCellModel
            {
                Text = text,
                Image = image,
                PageType = pageType,
                Params = p,
                RequireLocationPermission = requireLocationPermission,
                IsHome = isHome
            });
        }
    }
}
