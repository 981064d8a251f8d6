/*
 * Exposes one command that opens a fixed web page in the device browser through Xamarin.Essentials
 * Browser.OpenAsync.
 */
using System.Windows.Input;
using Autofac;
using pelledor.mobile.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;

namespace pelledor.mobile.ViewModels.Places
{
    public class FreeTerritoryViewModel : BaseViewModel
    {
        public ICommand OpenForetOuverteButtonLinkCommand
        {
            get
            {
                // A new Command is built on every read of this property, and the async lambda
                // becomes a plain Action, so Execute returns before the browser has opened.
                return new Command(async () =>
                {
                    await OpenForetOuverteLink();
                });
            }
        }

        async Task OpenForetOuverteLink()
        {
            await Browser.OpenAsync("https://www.foretouverte.gouv.qc.ca/");
        }
    }
}
