/*
 * Builds the menu of service categories and loads the ads for this screen. Each of the four
 * AddItems calls registers one entry with the same icon, the same target view,
 * Views.Services.Services, and the same false flag. The entries differ only in their label and
 * argument array. The array order (title, service type, button text, button link) matches the
 * parameter order of ServicesViewModel.Init. Ads is filled once, in the constructor, and is not
 * refreshed afterwards.
 */
namespace pelledor.mobile.ViewModels.Services
{
    using System.Collections.ObjectModel;

    using pelledor.mobile.Resources;
    using pelledor.mobile.Enums;
    using pelledor.mobile.Services.Advertising;
    using pelledor.mobile.Services.Interfaces;

    public class ServicesTypesViewModel : BaseNavigationViewModel
    {
        private ObservableCollection<pelledor.common.MobileTables.Ads> _ads;

        public ObservableCollection<common.MobileTables.Ads> Ads
        {
            get
            {
                return _ads;
            }
            set
            {
                SetValue(ref _ads, value, nameof(Ads));
            }
        }

        public ServicesTypesViewModel(IPageService pageService, IAdvertisingService advertisingService) : base(pageService)
        {
            // The title string is used twice: once as the entry label, and again as the first
            // element of the argument array.
            AddItems(Strings.Places_Sale_Permit_Tilte, "icon__services__big.png", typeof(Views.Services.Services), new object[] { Strings.Places_Sale_Permit_Tilte, ServicesTypesEnum.PlaceOfSaleOfPermit, Strings.Services_SalesOfPermitButtonText, Strings.Services_SalesOfPermitButtonLink }, false);
            AddItems(Strings.Blood_Dogs_Drivers_Title, "icon__services__big.png", typeof(Views.Services.Services), new object[] { Strings.Blood_Dogs_Drivers_Title, ServicesTypesEnum.BloodDogs, Strings.Services_BloodDogButtonText, Strings.Services_BloodDogButtonLink }, false);
            AddItems(Strings.Registration_Stations_Title, "icon__services__big.png", typeof(Views.Services.Services), new object[] { Strings.Registration_Stations_Title, ServicesTypesEnum.RegistrationStations, Strings.Services_RegistrationButtonText, Strings.Services_RegistrationButtonLink }, false);
            AddItems(Strings.Services_ButchersText, "icon__services__big.png", typeof(Views.Services.Services), new object[] { Strings.Services_ButchersText, ServicesTypesEnum.CertifiedButchers, Strings.Services_ButchersButtonText, Strings.Services_ButchersButtonLink }, false);

            // The ads are looked up by the fixed page key "ServicesTypes", so changing this string
            // changes which ads the service returns.
            Ads = new ObservableCollection<common.MobileTables.Ads>(advertisingService.GetAdsForPage("ServicesTypes"));

            Title = Strings.Services_Title;
        }
    }
}
