// Stands in for Android.App.Application: the application's own context.
namespace Android.App
{
    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }
}
