// Stands in for Android.OS.Bundle: the saved state handed to OnCreate (none on a first start).
namespace Android.OS
{
    public class Bundle
    {
    }
}
