// Stands in for Android.Resource: the ids of the platform's own resources that the code names.
namespace Android
{
    public class Resource
    {
        public class Drawable
        {
            public const int DialogHoloLightFrame = 17301552;
        }
    }
}
