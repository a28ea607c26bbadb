using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Utils {
    [global::Android.Runtime.Register("com/jalvavia/platform/mobile/push/sumosdk/utils/SumoLog", DoNotGenerateAcw = true)]
    public partial class SumoLog : global::Java.Lang.Object {
        /// <summary>
        /// Wraps an existing Java object; transfer decides who owns the reference.
        /// </summary>
        protected SumoLog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe SumoLog () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creating a Java instance when the runtime has already attached one.
            if (Handle != IntPtr.Zero)
                return;
            // Uses GetType() so a subclass gets its own Java type, and sets the handle before
            // construction completes.
            var o = JniPeerMembers.InstanceMethods.StartCreateInstance("()V", GetType (), null);
            SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.utils']/class[@name='SumoLog']/method[@name='d' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("d", "(Ljava/lang/String;)V", "")]
        public static unsafe void D(string p0)
        {
            // The Java string is created before the try, so the finally deletes only a reference
            // that exists.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            const string __id = "d.(Ljava/lang/String;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Released even if the Java call throws, which keeps repeated logging from filling
                // the thread's local reference table.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.utils']/class[@name='SumoLog']/method[@name='e' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("e", "(Ljava/lang/String;)V", "")]
        public static unsafe void E(string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // Same Java name as the two-argument overload; the signature in the key selects the
            // single-string method.
            const string __id = "e.(Ljava/lang/String;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.utils']/class[@name='SumoLog']/method[@name='e' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [global::Android.Runtime.Register("e", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void E(string p0, global::Java.Lang.Throwable p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // This key's signature adds the Throwable parameter, which selects the two-argument
            // Java overload.
            const string __id = "e.(Ljava/lang/String;Ljava/lang/Throwable;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                // The Throwable is optional: null is sent as a zero handle. Its handle is
                // borrowed, so only the message string is freed afterwards.
                __args[1] = new JniArgumentValue(((global::Java.Lang.Object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.utils']/class[@name='SumoLog']/method[@name='i' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("i", "(Ljava/lang/String;)V", "")]
        public static unsafe void I(string p0)
        {
            // Same create, call and free sequence as D and E, sent to the Java method i.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            const string __id = "i.(Ljava/lang/String;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// With ThresholdType, identifies the bound Java class and managed type so the runtime can
        /// tell this type from a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof(SumoLog); }
        }

		/// <summary>
		/// Each read goes to the Java static field, so a value set from Java is seen at once.
		/// Setting it replaces the single static value shared by every user of the Java class.
		/// </summary>
		[global::Android.Runtime.Register ("logLevel")]
		public static global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel LogLevel {
			// GetObject takes ownership of the local reference from the field read, so it is not
			// deleted here.
			get { return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel> (_members.StaticFields.GetObjectValue ("logLevel.Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// A null level becomes a zero handle and stores Java null. The temporary reference
				// is deleted after the write even if the write fails.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("logLevel.Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

        /// <summary>
        /// Shared member table keyed by this JNI class name; it caches the IDs behind the method
        /// and field keys above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvavia/platform/mobile/push/sumosdk/utils/SumoLog", typeof(SumoLog));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
    }
}
