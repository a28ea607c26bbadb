/*
 * Exposes a Java preferences class to managed code through JNI: two static methods pass an options
 * object, a UUID or a Context across as raw object handles, and a parameterless constructor
 * creates a matching Java instance. The constructor and both methods resolve their Java targets
 * through one shared member table, which caches method IDs under keys that join each Java name
 * with its JNI signature.
 */
using System;
using Android.Runtime;
using Android.Content;
using Java.Interop;
using Java.Util;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk {
    [global::Android.Runtime.Register("com/jalvavia/platform/mobile/push/sumosdk/SumoPreferences", DoNotGenerateAcw = true)]
    public partial class SumoPreferences : global::Java.Lang.Object {
        /// <summary>
        /// Wraps a Java object that already exists; transfer decides whether this wrapper takes
        /// over the given reference or leaves it with the caller.
        /// </summary>
        protected SumoPreferences (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public unsafe SumoPreferences()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already set when the runtime built this wrapper for an object created on
            // the Java side, so a second Java instance is not created.
            if (Handle != IntPtr.Zero)
                return;
            // Passing GetType() rather than this class lets a managed subclass create its own Java
            // counterpart; SetHandle records the new reference as this wrapper's handle before
            // FinishCreateInstance completes construction.
            var o = JniPeerMembers.InstanceMethods.StartCreateInstance("()V", GetType (), null);
            SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoPreferences']/method[@name='checkForNewEnv' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions'] and parameter[2][@type='android.content.Context']]"
        [global::Android.Runtime.Register ("checkForNewEnv", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V", "")]
        protected static unsafe void CheckForNewEnv (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0, global::Android.Content.Context p1)
        {
            // The key must match the Register attribute's name and signature exactly, or the
            // method lookup fails when the call is made. Because the method is protected, only
            // subclasses can call it.
            const string __id = "checkForNewEnv.(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null argument is sent as a zero handle, which Java receives as null. Both
                // handles are borrowed from their wrappers, so the finally block has nothing to
                // release.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoPreferences']/method[@name='saveProfileId' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='android.content.Context']]"
        [global::Android.Runtime.Register ("saveProfileId", "(Ljava/util/UUID;Landroid/content/Context;)V", "")]
        public static unsafe void SaveProfileId (global::Java.Util.UUID p0, global::Android.Content.Context p1)
        {
            // Same pattern as CheckForNewEnv: the UUID and the Context go across as their existing
            // handles, and a null becomes a Java null.
            const string __id = "saveProfileId.(Ljava/util/UUID;Landroid/content/Context;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
            }
        }

        /// <summary>
        /// Together with ThresholdType, tells the runtime which Java class and managed type this
        /// wrapper binds, so it can tell an instance of this exact type from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SumoPreferences); }
        }

        /// <summary>
        /// Shared by all instances and static calls. It resolves the Java class from this JNI name
        /// and caches the IDs that are looked up through the __id keys.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/SumoPreferences", typeof (SumoPreferences));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
    }
}
