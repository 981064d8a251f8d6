using Autofac;
using Xamarin.Forms;
using pelledor.mobile.Interfaces;
using pelledor.mobile.Startup;

namespace pelledor.mobile.XLabs.Ioc
{
    /// <summary>
    /// Page bound to a view model of type T, resolved from the app container when the page is
    /// created.
    /// </summary>
    public class ViewPage<T> : ContentPage, IPage
    {
        public ViewPage()
        {
            BindingContext = ViewModel = AppContainer.Container.Resolve<T>();
        }

        public T ViewModel { get; private set; }
    }
}
