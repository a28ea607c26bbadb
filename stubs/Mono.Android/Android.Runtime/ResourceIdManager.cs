// Stands in for Android.Runtime.ResourceIdManager: the resource ids are the constants compiled in, so
// there is nothing to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
