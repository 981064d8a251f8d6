/*
 * FreeTerritory page whose content and behaviour come from its XAML and its view model.
 */
using pelledor.mobile.ViewModels.Places;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.Places
{
    public partial class FreeTerritory : ViewPage<FreeTerritoryViewModel>
    {
        public FreeTerritory()
        {
            InitializeComponent();
        }
    }
}
