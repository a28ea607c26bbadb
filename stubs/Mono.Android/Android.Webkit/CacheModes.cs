// Stands in for Android.Webkit.CacheModes.
namespace Android.Webkit
{
    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
    }
}
