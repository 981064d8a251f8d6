/*
 * Backs one list cell showing a titled link. Init copies the title and URL from a UrlTitles record
 * and sets the layout flag, and OpenUrlCommand opens a URL in the platform browser.
 */
namespace pelledor.mobile.ViewModels.Species.HuntingTips
{
    using System;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    using pelledor.common.MobileTables;

    public class UrlTitreViewCellViewModel : BaseViewModel
    {
        private string _url;
        private bool _displayCustomLayoutForNouveautes;

        public bool DisplayCustomLayoutForNouveautes
        {
            get
            {
                return _displayCustomLayoutForNouveautes;
            }
            set
            {
                SetValue(ref _displayCustomLayoutForNouveautes, value, nameof(DisplayCustomLayoutForNouveautes));
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                SetValue(ref _url, value, nameof(Url));
            }
        }

        public ICommand OpenUrlCommand { get; set; }

        public void OpenUrl(string url)
        {
            // The URL comes from the command parameter, not from the Url property. The browser
            // call is queued on the main thread, so OpenUrl returns before the browser opens.
            Device.BeginInvokeOnMainThread(async () => await Browser.OpenAsync(new Uri(url)));
        }

        public void Init(UrlTitles urlTitre, bool displayCustomLayoutForNouveautes = false)
        {
            // OpenUrlCommand is an auto-property that raises no notification, so the explicit
            // OnPropertyChanged lets a cell bound before Init pick up the new command.
            OpenUrlCommand = new Command<string>(OpenUrl);
            OnPropertyChanged(nameof(OpenUrlCommand));

            DisplayCustomLayoutForNouveautes = displayCustomLayoutForNouveautes;

            Title = urlTitre.Title;
            Url = urlTitre.Url;
        }
    }
}
