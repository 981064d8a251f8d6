// Stands in for Xamarin.Essentials' DistanceUnits.
namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers
    }
}
