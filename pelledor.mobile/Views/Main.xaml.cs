/*
 * Tabbed root page whose tabs are declared in its XAML. It also implements IPage.
 */
using Xamarin.Forms;
using pelledor.mobile.Interfaces;

namespace pelledor.mobile.Views
{
    public partial class Main : TabbedPage, IPage
    {
        public Main()
        {
            InitializeComponent();
        }
    }
}
