// Stands in for the system resources provider of Xamarin.Forms.Platform.Android: the resources every Forms application starts with.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
