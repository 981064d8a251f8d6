using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.More.Sun
{
    public partial class Sun : ViewPage<SunViewModel>
    {
        public Sun()
        {
            // Init runs first: it sets the map command without raising a change, so the binding
            // must find it already set.
            ViewModel.Init();
            InitializeComponent();
        }
    }
}
