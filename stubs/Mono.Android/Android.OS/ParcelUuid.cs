// Stands in for Android.OS.ParcelUuid: a UUID handed between components.
using Java.Util;

namespace Android.OS
{
    public sealed class ParcelUuid : Java.Lang.Object
    {
        public ParcelUuid(UUID uuid)
        {
            Uuid = uuid;
        }

        public UUID Uuid { get; }

        public static ParcelUuid FromString(string uuid) => new ParcelUuid(UUID.FromString(uuid));
    }
}
