/*
 * Sets a zone's French name as the page title and loads the zone's image into Image, using the
 * featured placeholder type. Init is async void, so callers cannot await it, and the image may
 * arrive after Init returns.
 */
using Xamarin.Forms;
using pelledor.common.MobileTables;
using pelledor.mobile.Services.Image;

namespace pelledor.mobile.ViewModels.ZonesAndDistricts
{
    public class ZonesDetailsViewModel : BaseViewModel
    {
        private readonly IImageService _imageService;
        ImageSource _mainImage;

        public ZonesDetailsViewModel(IImageService imageService)
        {
            _imageService = imageService;
        }

        public ImageSource Image { get => _mainImage; set => SetValue(ref _mainImage, value); }

        public async void Init(Zones zoneDto)
        {
            Title = zoneDto.NameFr;
            Image = await _imageService.GetAsImageSource(zoneDto.ImageRelativeUrl, PlaceholderType.Featured);
        }
    }
}
