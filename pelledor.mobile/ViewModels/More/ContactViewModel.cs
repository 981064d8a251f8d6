/*
 * Backs the contact page: Init sets the title and a fixed support address, then builds a command
 * that opens the device's mail app addressed to that address.
 */
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using pelledor.mobile.Resources;

namespace pelledor.mobile.ViewModels.More
{
    public class ContactViewModel : BaseViewModel
    {
        public ICommand TapEmailCommand { get; set; }

        private string _email;

        public string Email
        {
            get => _email;
            set => SetValue(ref _email, value);
        }

        public ContactViewModel()
        {

        }

        public void Init()
        {
            Title = Strings.Contact_Title;

            Email = "support@contact.example";

            // The lambda reads Email when tapped rather than when built, so a later change to
            // Email changes the recipient; until Init runs, TapEmailCommand is null.
            TapEmailCommand = new Command(async () => {
                await Launcher.OpenAsync(new Uri("mailto:" + Email));
            });
        }
    }
}
