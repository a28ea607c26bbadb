// Stands in for Android.OS.IBinder: a handle to a remote object, such as a window's token.
namespace Android.OS
{
    public interface IBinder
    {
    }
}
