// Stands in for Xamarin.Essentials' MapLaunchOptions: the label of the point shown.
namespace Xamarin.Essentials
{
    public class MapLaunchOptions
    {
        public string Name { get; set; }
    }
}
