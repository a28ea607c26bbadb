/*
 * Mirrors two warning codes of a Java class as C# constants, each paired with a message string, so
 * managed code can compare a code and show its text without a JNI call. Because these are C# const
 * values, they are copied into calling assemblies at build time, so a change to them reaches
 * callers only after those callers are rebuilt. The class also keeps the usual constructors and
 * member table for creating and wrapping Java instances, which the constants need neither of.
 */
using System;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk {
    [global::Android.Runtime.Register("com/jalvavia/platform/mobile/push/sumosdk/SumoWarnings", DoNotGenerateAcw = true)]
    public partial class SumoWarnings : global::Java.Lang.Object {
        // The following are fields from: com.jalvavia.platform.mobile.push.sumosdk.SumoWarnings

        // Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoWarnings']/field[@name='GOOGLE_PLAY_SERVICES_MISSING_BUT_RECOVERABLE']"
        [Register ("GOOGLE_PLAY_SERVICES_MISSING_BUT_RECOVERABLE")]
        public const int GooglePlayServicesMissingButRecoverable = (int) 1002;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoWarnings']/field[@name='GOOGLE_PLAY_SERVICES_MISSING_BUT_RECOVERABLE_MSG']"
        [Register ("GOOGLE_PLAY_SERVICES_MISSING_BUT_RECOVERABLE_MSG")]
        public const string GooglePlayServicesMissingButRecoverableMsg = (string) "Google Play Services not found, but you may be able to download it";

        // Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoWarnings']/field[@name='GOOGLE_PLAY_SERVICES_TOO_OLD']"
        [Register ("GOOGLE_PLAY_SERVICES_TOO_OLD")]
        public const int GooglePlayServicesTooOld = (int) 1001;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoWarnings']/field[@name='GOOGLE_PLAY_SERVICES_TOO_OLD_MSG']"
        [Register ("GOOGLE_PLAY_SERVICES_TOO_OLD_MSG")]
        public const string GooglePlayServicesTooOldMsg = (string) "Google Play Services was found, but older than expected";

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper takes ownership of the
        /// reference.
        /// </summary>
        protected SumoWarnings (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "()V", "")]
        public unsafe SumoWarnings ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when the runtime has already bound a Java object to this wrapper.
            if (Handle != IntPtr.Zero)
                return;
            // GetType() lets a subclass create its own Java type; the handle is set before
            // construction finishes.
            var o = JniPeerMembers.InstanceMethods.StartCreateInstance("()V", GetType (), null);
            SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Tells the runtime which Java class this wrapper binds, so it can tell this exact type
        /// from a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SumoWarnings); }
        }

        /// <summary>
        /// Shared by every instance and used by the constructor; the constants above never go
        /// through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/SumoWarnings", typeof (SumoWarnings));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
    }
}
