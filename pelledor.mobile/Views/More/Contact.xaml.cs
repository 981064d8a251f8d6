using pelledor.mobile.ViewModels.More;
using pelledor.mobile.XLabs.Ioc;

namespace pelledor.mobile.Views.More
{
    public partial class Contact : ViewPage<ContactViewModel>
    {
        public Contact()
        {
            // Init runs first: it sets the e-mail command without raising a change, so the binding
            // must find it already set.
            ViewModel.Init();
            InitializeComponent();
        }
    }
}
