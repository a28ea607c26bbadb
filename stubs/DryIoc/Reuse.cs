// Stands in for DryIoc's Reuse: how long a built service is kept.
namespace DryIoc
{
    public sealed class Reuse
    {
        /// <summary>A new object on every resolve (the default).</summary>
        public static readonly Reuse Transient = new Reuse(false);

        /// <summary>One object for the container's life.</summary>
        public static readonly Reuse Singleton = new Reuse(true);

        /// <summary>One object per open scope; the app opens no scope, so one for the container's life.</summary>
        public static readonly Reuse ScopedOrSingleton = new Reuse(true);

        private Reuse(bool keepsInstance)
        {
            KeepsInstance = keepsInstance;
        }

        internal bool KeepsInstance { get; }
    }
}
