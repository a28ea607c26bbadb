// Stands in for Java.Lang.Throwable: a Java error, thrown as a .NET exception.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

        public Throwable()
        {
        }

        public Throwable(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Message is not read from the Java object here, unlike Android.
        /// </summary>
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
        }

        /// <summary>
        /// Frees nothing; Android's Dispose releases the JNI reference.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
