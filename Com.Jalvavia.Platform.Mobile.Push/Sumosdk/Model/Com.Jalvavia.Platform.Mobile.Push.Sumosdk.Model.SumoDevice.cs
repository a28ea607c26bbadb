/*
 * Exposes a Java device model object to managed code as a peer wrapper, so managed callers read
 * and write its fields through properties while the values themselves stay on the Java side. Each
 * property accessor forwards to the matching Java getter or setter through JNI, which finds it by
 * a "name.signature" string on the shared _members table. In the other direction, each static n_
 * method is the entry point Java calls when a managed subclass overrides a member. The Register
 * attribute on that member names a Get...Handler, which builds the delegate for the n_ method once
 * and caches it in a static cb_ field. Strings passed to Java are copied into local references and
 * released in a finally block, while values returned from Java are wrapped and take over the local
 * reference they arrived in.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice", DoNotGenerateAcw=true)]
	public class SumoDevice : global::Java.Lang.Object {
		/// <summary>
		/// Ties this managed type to the Java class by its JNI name. Every constructor, method and
		/// property call in the class resolves through this one table, and the ThresholdClass,
		/// ThresholdType and class_ref members read from it as well.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice", typeof (SumoDevice));

		/// <summary>
		/// Returns the JNI handle of the bound Java class; the new modifier hides the base class
		/// member of the same name, so lookups through this type see this class rather than the
		/// base.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the base class with the Java class handle that corresponds to this binding
		/// level, alongside ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object has to be wrapped; transfer says whether this wrapper
		/// takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected SumoDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/constructor[@name='SumoDevice' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SumoDevice () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is passed a zero handle, so a nonzero Handle here means a Java
			// object is already attached and no second one may be created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation is split into steps. StartCreateInstance allocates the Java object for the
			// actual runtime type, taken from GetType() so a subclass gets its own Java class.
			// SetHandle then attaches it and takes over the local reference. FinishCreateInstance
			// runs the no-argument Java constructor only once the handle is in place.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the delegate for n_GetDeviceId; it stays null until the handler is first
		/// requested, and every cb_ field below works the same way.
		/// </summary>
		static Delegate cb_getDeviceId;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the DeviceId getter, so it is looked up when Java
		/// methods are bound to a managed subclass. It creates the delegate on the first call and
		/// returns the same cached instance on later calls.
		/// </summary>
		static Delegate GetGetDeviceIdHandler ()
		{
			if (cb_getDeviceId == null)
				cb_getDeviceId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceId);
			return cb_getDeviceId;
		}

		/// <summary>
		/// Called from Java when getDeviceId runs on a managed subclass. It finds the managed peer
		/// for native__this without taking ownership of that reference, then reads the virtual
		/// DeviceId, so a managed override supplies the value.
		/// </summary>
		static IntPtr n_GetDeviceId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects an object reference back, so the managed UUID wrapper is handed over as
			// a local JNI handle.
			return JNIEnv.ToLocalJniHandle (__this.DeviceId);
		}
#pragma warning restore 0169

		static Delegate cb_setDeviceId_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetSetDeviceId_Ljava_util_UUID_Handler ()
		{
			if (cb_setDeviceId_Ljava_util_UUID_ == null)
				cb_setDeviceId_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceId_Ljava_util_UUID_);
			return cb_setDeviceId_Ljava_util_UUID_;
		}

		/// <summary>
		/// The incoming UUID reference still belongs to the Java caller, hence DoNotTransfer; the
		/// wrapped value then goes through the virtual setter so any managed override sees it.
		/// </summary>
		static void n_SetDeviceId_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeviceId = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter calls getDeviceId virtually, so an override on the Java side is honoured. The
		/// setter passes the UUID's own handle, so no temporary reference is created and there is
		/// nothing to delete afterwards.
		/// </summary>
		public virtual unsafe global::Java.Util.UUID DeviceId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='getDeviceId' and count(parameter)=0]"
			[Register ("getDeviceId", "()Ljava/util/UUID;", "GetGetDeviceIdHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceId.()Ljava/util/UUID;", this, null);
				// TransferLocalRef lets the wrapper take over the local reference returned by the
				// call, so that reference is not left behind in the JNI frame.
				return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='setDeviceId' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
			[Register ("setDeviceId", "(Ljava/util/UUID;)V", "GetSetDeviceId_Ljava_util_UUID_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value becomes IntPtr.Zero, which Java receives as a null UUID; otherwise
				// the cast to Java.Lang.Object gives access to the existing handle.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDeviceId.(Ljava/util/UUID;)V", this, __args);
			}
		}

		static Delegate cb_getDeviceIdString;
#pragma warning disable 0169
		/// <summary>
		/// Only a getter handler exists for DeviceIdString because the property has no setter on
		/// either side.
		/// </summary>
		static Delegate GetGetDeviceIdStringHandler ()
		{
			if (cb_getDeviceIdString == null)
				cb_getDeviceIdString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceIdString);
			return cb_getDeviceIdString;
		}

		static IntPtr n_GetDeviceIdString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is copied into a new Java string, and that reference is what Java
			// receives as the return value.
			return JNIEnv.NewString (__this.DeviceIdString);
		}
#pragma warning restore 0169

		/// <summary>
		/// A read-only string view of the device id, fetched from getDeviceIdString on each access
		/// and converted to a .NET string; nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe string DeviceIdString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='getDeviceIdString' and count(parameter)=0]"
			[Register ("getDeviceIdString", "()Ljava/lang/String;", "GetGetDeviceIdStringHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceIdString.()Ljava/lang/String;", this, null);
				// GetString copies the characters into a managed string and, because of
				// TransferLocalRef, also releases the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceType;
#pragma warning disable 0169
		static Delegate GetGetDeviceTypeHandler ()
		{
			if (cb_getDeviceType == null)
				cb_getDeviceType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceType);
			return cb_getDeviceType;
		}

		static IntPtr n_GetDeviceType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DeviceType);
		}
#pragma warning restore 0169

		static Delegate cb_setDeviceType_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDeviceType_Ljava_lang_String_Handler ()
		{
			if (cb_setDeviceType_Ljava_lang_String_ == null)
				cb_setDeviceType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceType_Ljava_lang_String_);
			return cb_setDeviceType_Ljava_lang_String_;
		}

		static void n_SetDeviceType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument's characters are copied into a managed string; DoNotTransfer leaves the
			// reference with Java, which still owns it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeviceType = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both directions use plain strings: the getter converts the Java result, and the setter
		/// builds a temporary Java string for the call.
		/// </summary>
		public virtual unsafe string DeviceType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='getDeviceType' and count(parameter)=0]"
			[Register ("getDeviceType", "()Ljava/lang/String;", "GetGetDeviceTypeHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceType.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='setDeviceType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDeviceType", "(Ljava/lang/String;)V", "GetSetDeviceType_Ljava_lang_String_Handler")]
			set {
				// The temporary Java string is deleted in finally, so it is released even when the
				// Java setter throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setDeviceType.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_isDeviceIdSet;
#pragma warning disable 0169
		static Delegate GetIsDeviceIdSetHandler ()
		{
			if (cb_isDeviceIdSet == null)
				cb_isDeviceIdSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDeviceIdSet);
			return cb_isDeviceIdSet;
		}

		/// <summary>
		/// The Is...Set callbacks return the managed bool directly, since JNI booleans need no
		/// reference conversion.
		/// </summary>
		static bool n_IsDeviceIdSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDeviceIdSet;
		}
#pragma warning restore 0169

		static Delegate cb_isDeviceTypeSet;
#pragma warning disable 0169
		static Delegate GetIsDeviceTypeSetHandler ()
		{
			if (cb_isDeviceTypeSet == null)
				cb_isDeviceTypeSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDeviceTypeSet);
			return cb_isDeviceTypeSet;
		}

		static bool n_IsDeviceTypeSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDeviceTypeSet;
		}
#pragma warning restore 0169

		static Delegate cb_isOptedInSet;
#pragma warning disable 0169
		static Delegate GetIsOptedInSetHandler ()
		{
			if (cb_isOptedInSet == null)
				cb_isOptedInSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsOptedInSet);
			return cb_isOptedInSet;
		}

		static bool n_IsOptedInSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOptedInSet;
		}
#pragma warning restore 0169

		static Delegate cb_isPushAddressSet;
#pragma warning disable 0169
		static Delegate GetIsPushAddressSetHandler ()
		{
			if (cb_isPushAddressSet == null)
				cb_isPushAddressSet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPushAddressSet);
			return cb_isPushAddressSet;
		}

		static bool n_IsPushAddressSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPushAddressSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each Is...Set property is read-only and makes one argument-free boolean call to Java per
		/// access. They are separate from OptedIn, which reads the opt-in value itself through
		/// isOptedIn.
		/// </summary>
		public virtual unsafe bool IsDeviceIdSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='isDeviceIdSet' and count(parameter)=0]"
			[Register ("isDeviceIdSet", "()Z", "GetIsDeviceIdSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDeviceIdSet.()Z", this, null);
			}
		}

		public virtual unsafe bool IsDeviceTypeSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='isDeviceTypeSet' and count(parameter)=0]"
			[Register ("isDeviceTypeSet", "()Z", "GetIsDeviceTypeSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDeviceTypeSet.()Z", this, null);
			}
		}

		public virtual unsafe bool IsOptedInSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='isOptedInSet' and count(parameter)=0]"
			[Register ("isOptedInSet", "()Z", "GetIsOptedInSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isOptedInSet.()Z", this, null);
			}
		}

		public virtual unsafe bool IsPushAddressSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='isPushAddressSet' and count(parameter)=0]"
			[Register ("isPushAddressSet", "()Z", "GetIsPushAddressSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isPushAddressSet.()Z", this, null);
			}
		}

		static Delegate cb_isOptedIn;
#pragma warning disable 0169
		/// <summary>
		/// Bound to the OptedIn getter, whose Java name is isOptedIn; this is not the isOptedInSet
		/// handler above.
		/// </summary>
		static Delegate GetIsOptedInHandler ()
		{
			if (cb_isOptedIn == null)
				cb_isOptedIn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsOptedIn);
			return cb_isOptedIn;
		}

		static bool n_IsOptedIn (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OptedIn;
		}
#pragma warning restore 0169

		static Delegate cb_setOptedIn_Z;
#pragma warning disable 0169
		static Delegate GetSetOptedIn_ZHandler ()
		{
			if (cb_setOptedIn_Z == null)
				cb_setOptedIn_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetOptedIn_Z);
			return cb_setOptedIn_Z;
		}

		/// <summary>
		/// The bool arrives by value from Java, so no peer lookup is needed for the argument, only
		/// for native__this.
		/// </summary>
		static void n_SetOptedIn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OptedIn = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// OptedIn pairs the Java isOptedIn getter with the setOptedIn setter.
		/// </summary>
		public virtual unsafe bool OptedIn {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='isOptedIn' and count(parameter)=0]"
			[Register ("isOptedIn", "()Z", "GetIsOptedInHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isOptedIn.()Z", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='setOptedIn' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOptedIn", "(Z)V", "GetSetOptedIn_ZHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool goes into the argument array by value, so unlike the string setters no
				// local reference is created or freed.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOptedIn.(Z)V", this, __args);
			}
		}

		static Delegate cb_getPushAddress;
#pragma warning disable 0169
		static Delegate GetGetPushAddressHandler ()
		{
			if (cb_getPushAddress == null)
				cb_getPushAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPushAddress);
			return cb_getPushAddress;
		}

		static IntPtr n_GetPushAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PushAddress);
		}
#pragma warning restore 0169

		static Delegate cb_setPushAddress_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPushAddress_Ljava_lang_String_Handler ()
		{
			if (cb_setPushAddress_Ljava_lang_String_ == null)
				cb_setPushAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPushAddress_Ljava_lang_String_);
			return cb_setPushAddress_Ljava_lang_String_;
		}

		static void n_SetPushAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PushAddress = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Follows the same pattern as DeviceType: strings are converted on the way out and a
		/// temporary Java string is used on the way in.
		/// </summary>
		public virtual unsafe string PushAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='getPushAddress' and count(parameter)=0]"
			[Register ("getPushAddress", "()Ljava/lang/String;", "GetGetPushAddressHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPushAddress.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='setPushAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPushAddress", "(Ljava/lang/String;)V", "GetSetPushAddress_Ljava_lang_String_Handler")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setPushAddress.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This setDeviceId takes a String, so its JNI signature differs from the UUID setter's.
		/// That is why it needs its own cache field and handler, and why it is a method rather than
		/// a second DeviceId setter.
		/// </summary>
		static Delegate cb_setDeviceId_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDeviceId_Ljava_lang_String_Handler ()
		{
			if (cb_setDeviceId_Ljava_lang_String_ == null)
				cb_setDeviceId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceId_Ljava_lang_String_);
			return cb_setDeviceId_Ljava_lang_String_;
		}

		static void n_SetDeviceId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual SetDeviceId, so a managed override receives a call made from Java.
			__this.SetDeviceId (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.model']/class[@name='SumoDevice']/method[@name='setDeviceId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDeviceId", "(Ljava/lang/String;)V", "GetSetDeviceId_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDeviceId (string p0)
		{
			// Uses the same temporary-string pattern as the property setters; the reference is
			// freed in finally whether or not the Java call succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDeviceId.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}

#pragma warning restore 1591
