/*
 * Exposes a Java enum to managed code through a wrapper class, so its values can be used as .NET
 * objects. The Android and Mqtt properties re-read their Java static fields on every access and
 * wrap the result. ValueOf and Values call the enum's static methods, and EqualsName calls an
 * instance method on one constant. String arguments are turned into Java local references that are
 * released in finally blocks, and returned references are taken over by their wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes", DoNotGenerateAcw=true)]
	public sealed class SumoDeviceTypes : global::Java.Lang.Enum {
		/// <summary>
		/// Binds this type to the Java enum class; every static field read and every method call
		/// below goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes", typeof (SumoDeviceTypes));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']/field[@name='android']"
		[Register ("android")]
		public static global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes Android {
			get {
				// The id is the field name, a dot, and the field's JNI type descriptor. The field
				// is read from Java on every access, since the managed side keeps no copy of it.
				const string __id = "android.Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']/field[@name='mqtt']"
		[Register ("mqtt")]
		public static global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes Mqtt {
			get {
				const string __id = "mqtt.Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The constructor is internal, so managed callers cannot create new enum values; instances
		/// come only from wrapping references that Java returns.
		/// </summary>
		internal SumoDeviceTypes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']/method[@name='equalsName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("equalsName", "(Ljava/lang/String;)Z", "")]
		public unsafe bool EqualsName (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The call is dispatched on the constant's Java object; the temporary string p0 is
				// freed in finally even when the call throws.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("equalsName.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes ValueOf (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// This calls the Java enum's static valueOf, which rejects a name that matches no
				// constant. The result is wrapped after taking over its local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDeviceTypes']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDeviceTypes[] Values ()
		{
			var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDeviceTypes;", null);
			// GetArray copies the Java array of constants into a new managed array of wrappers and
			// takes over the returned array reference.
			return (SumoDeviceTypes[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (SumoDeviceTypes));
		}

	}
}

#pragma warning restore 1591
