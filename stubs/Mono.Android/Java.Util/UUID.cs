// Stands in for Java.Util.UUID: a universally unique id, kept as a .NET Guid.
using System;
using Android.Runtime;

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        public UUID(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public static UUID FromString(string name) => new UUID(Guid.Parse(name));

        public static UUID RandomUUID() => new UUID(Guid.NewGuid());

        public override string ToString() => _value.ToString("D");
    }
}
