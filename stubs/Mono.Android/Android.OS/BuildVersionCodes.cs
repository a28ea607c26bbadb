// Stands in for Android.OS.BuildVersionCodes.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        Q = 29,
    }
}
