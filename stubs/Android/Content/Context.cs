// Stands in for Android.Content.Context: the app's assets, resources and system services.
using Android.Content.Res;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context
    {
        public const string InputMethodService = "input_method";

        public AssetManager Assets { get; } = new AssetManager();

        public Resources Resources { get; } = new Resources();

        public object GetSystemService(string name)
        {
            return name == InputMethodService ? new InputMethodManager() : null;
        }
    }
}
