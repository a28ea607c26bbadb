/*
 * Lets managed code drive a Java registration class through JNI. Register and SendUpdateToSumo
 * forward a Context, an options object, a device-type value and an update-handler callback, and
 * AssociationNeeded reads or writes a static Boolean field on the Java side. Object arguments
 * travel as the handles of their wrappers, while the string argument is copied into a fresh Java
 * string that is freed after the call. Every call resolves its target through one shared member
 * table keyed by name and JNI signature. The field property crosses JNI on each access instead of
 * caching a value.
 */
using System;
using Android.Runtime;
using Android.Content;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model;
using Java.Interop;
using Java.Lang;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk {
    [global::Android.Runtime.Register("com/jalvavia/platform/mobile/push/sumosdk/SumoRegistration", DoNotGenerateAcw = true)]
    public partial class SumoRegistration : global::Java.Lang.Object {
        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper owns the reference it
        /// is given.
        /// </summary>
        protected SumoRegistration(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe SumoRegistration()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips Java object creation when the runtime has already attached a handle, for
            // example when the object was created on the Java side.
            if (Handle != IntPtr.Zero)
                return;
            // Creates the Java object for GetType(), so subclasses get their own Java type, then
            // records the reference as this wrapper's handle before construction completes.
            var o = JniPeerMembers.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoRegistration']/method[@name='register' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
        [global::Android.Runtime.Register("register", "(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "")]
        public static unsafe void Register(global::Android.Content.Context p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p2)
        {
            // Name plus JNI signature: this key selects the three-argument Java method and must
            // match the Register attribute.
            const string __id = "register.(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue(((global::Java.Lang.Object)p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args [1] = new JniArgumentValue(((global::Java.Lang.Object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                // The handler parameter is an interface, so it is cast to Java.Lang.Object to
                // reach a handle. An implementation that does not derive from Java.Lang.Object
                // throws InvalidCastException here, before any Java call is made.
                __args [2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoRegistration']/method[@name='sendUpdateToSumo' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDeviceTypes'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler'] and parameter[4][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions'] and parameter[5][@type='android.content.Context']]"
        [global::Android.Runtime.Register("sendUpdateToSumo", "(Ljava/lang/String;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V", "")]
        public static unsafe void SendUpdateToSumo(string p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p2, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p3, global::Android.Content.Context p4)
        {
            // The string becomes a new Java local reference outside the try, so the finally below
            // only ever deletes a reference that was actually created.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            const string __id = "sendUpdateToSumo.(Ljava/lang/String;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(((global::Java.Lang.Object)p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                __args[3] = new JniArgumentValue(((global::Java.Lang.Object)p3) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p3).Handle);
                __args[4] = new JniArgumentValue(((global::Java.Lang.Object)p4) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p4).Handle);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            } finally {
                // Runs even when the Java call throws, so each call releases its string reference.
                // Without it, local references would pile up on a long-lived thread.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof(SumoRegistration); }
        }

		/// <summary>
		/// Typed as a Java Boolean object rather than bool, so a Java-side null reads back as null.
		/// </summary>
		[global::Android.Runtime.Register ("associationNeeded")]
		public static global::Java.Lang.Boolean AssociationNeeded {
			// GetObject takes ownership of the local reference returned by the field read, so no
			// explicit delete is needed on the read path.
			get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.StaticFields.GetObjectValue ("associationNeeded.Ljava/lang/Boolean;").Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// A null value gives a zero handle, which stores Java null in the field. The
				// temporary local reference is deleted after the write whether or not the write
				// succeeds.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("associationNeeded.Ljava/lang/Boolean;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

        /// <summary>
        /// Shared member table for this class; it caches the class reference and the method and
        /// field IDs reached through the string keys above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvavia/platform/mobile/push/sumosdk/SumoRegistration", typeof(SumoRegistration));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
    }
}
