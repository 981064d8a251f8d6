// Stands in for Android.OS.IBinder: the token of a window, such as the one the keyboard is hidden from.
namespace Android.OS
{
    public interface IBinder
    {
    }
}
