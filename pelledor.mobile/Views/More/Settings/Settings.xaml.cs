/*
 * Settings page whose bindings and behaviour come from its XAML and its view model.
 */
using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.More.Settings
{
    public partial class Settings : ViewPage<SettingsViewModel>
    {
        public Settings()
        {
            InitializeComponent();
        }
    }
}
