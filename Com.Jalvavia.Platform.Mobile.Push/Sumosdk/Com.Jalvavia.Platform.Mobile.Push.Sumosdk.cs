/*
 * Lets managed code call a Java class over JNI, and lets Java call back into managed subclasses of
 * it. Each outbound member looks up a Java method by a "name.signature" id in the one static
 * _members table, packs its arguments as JNI handles, invokes the method, and wraps any returned
 * reference as a managed peer. Each overridable Java method also has a cached delegate and a
 * static n_ callback. The Register attribute names the handler that builds the delegate, and the
 * callback turns raw handles back into managed objects before calling the virtual member. The
 * Charge overloads, SetOptions and Shared are static, so they have no callback.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/Sumo", DoNotGenerateAcw=true)]
	public class Sumo : global::Java.Lang.Object {
	/// <summary>
	/// The one lookup table behind every call in this type, keyed by the Java class path. Method
	/// IDs are resolved on first use and then reused. Passing typeof(Sumo) lets virtual calls tell
	/// this class apart from a managed subclass, so an override that calls its base member is sent
	/// straight to this Java class instead of looping back into the override.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/Sumo", typeof (Sumo));

	/// <summary>
	/// Raw JNI handle of the Java class for use elsewhere in the assembly. It is the same handle
	/// that ThresholdClass returns, taken from the shared _members table.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Gives the base class this type's member table, so inherited machinery such as construction
	/// and virtual dispatch resolves against this Java class rather than a parent's.
	/// </summary>
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Together with ThresholdType, marks where the bound Java hierarchy ends, so the runtime can
	/// tell bound members from ones added by a managed subclass.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// The managed type that corresponds to ThresholdClass, taken from _members so that both always
	/// describe the same class.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists and never creates a new one. The transfer value
	/// decides whether the wrapper takes over the passed reference or only borrows it.
	/// </summary>
	protected Sumo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/constructor[@name='Sumo' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe Sumo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero Handle means a Java object is already attached, for example by a derived
		// constructor or by the runtime wrapping an existing instance. Creating another one here
		// would replace that object.
		if (Handle != IntPtr.Zero)
			return;

		// Holds the local reference to the new Java object between allocation and the point where
		// this wrapper takes ownership of it.
		Java.Interop.JniObjectReference li;
		try {
			// The "()V" signature selects the Java no-argument constructor. GetType() is passed so
			// that a managed subclass gets an instance of its own Java counterpart class rather
			// than a plain instance of this class.
			li = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		} finally {
		}
		// TransferLocalRef makes this wrapper own the reference from here on and release the local
		// one. The handle must be set before FinishCreateInstance so the peer is already bound
		// while construction completes.
		SetHandle (li.Handle, JniHandleOwnership.TransferLocalRef);
		// Completes construction now that Handle is set, so any callback that arrives during the
		// Java constructor can find this managed object.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Cached callback for getContext(). It stays null until the runtime first asks for it and is
	/// then reused for every later registration.
	/// </summary>
	static Delegate cb_getContext;
#pragma warning disable 0169
	static Delegate GetGetContextHandler ()
	{
		// JNINativeWrapper.CreateDelegate wraps n_GetContext so that a managed exception thrown
		// inside it is handled by the runtime rather than unwinding through native Java frames.
		if (cb_getContext == null)
			cb_getContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContext);
		return cb_getContext;
	}

	/// <summary>
	/// Java enters here when it calls getContext() on a managed subclass. The jnienv and
	/// native__this handles belong to the caller and stay valid only for the length of this call.
	/// </summary>
	static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because Java still owns native__this. If a managed peer is already
		// registered for that object, the same instance is returned, so the overridden Context
		// getter runs.
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Java expects a fresh local reference as the return value. A null Context becomes
		// IntPtr.Zero, which Java sees as null.
		return JNIEnv.ToLocalJniHandle (__this.Context);
	}
#pragma warning restore 0169

	/// <summary>
	/// Virtual so a subclass can override it. An override is then reached from Java through
	/// n_GetContext, while a call from managed code goes through the getter below.
	/// </summary>
	public virtual unsafe global::Android.Content.Context Context {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getContext' and count(parameter)=0]"
		[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
		get {
			// The id joins the Java method name and its JNI descriptor. Both parts must match the
			// Java method exactly, or the lookup fails at run time.
			const string __id = "getContext.()Landroid/content/Context;";

			// Passes no arguments (null) and gets back a local JNI reference, which is zero when
			// Java returns null.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef lets GetObject release the local reference after wrapping it. A
			// zero handle yields null instead of a wrapper.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached callback for the zero-argument getDevice(). The getDevice overload that takes a
	/// response handler has a separate cache further down, because each Java signature is
	/// registered on its own.
	/// </summary>
	static Delegate cb_getDevice;
#pragma warning disable 0169
	/// <summary>
	/// Builds the n_GetDevice delegate only once and returns that same delegate on every later
	/// call.
	/// </summary>
	static Delegate GetGetDeviceHandler ()
	{
		if (cb_getDevice == null)
			cb_getDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevice);
		return cb_getDevice;
	}

	/// <summary>
	/// Java entry point for an overridden Device getter. It recovers the managed instance and
	/// returns its Device value to Java.
	/// </summary>
	static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Returns a new local reference to the device object, or zero when Device is null.
		return JNIEnv.ToLocalJniHandle (__this.Device);
	}
#pragma warning restore 0169

	/// <summary>
	/// A virtual property that maps to the Java getDevice() with no parameters. Java returns a
	/// SumoDevice, which is wrapped as the managed model type.
	/// </summary>
	public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice Device {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getDevice' and count(parameter)=0]"
		[Register ("getDevice", "()Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;", "GetGetDeviceHandler")]
		get {
			// Differs from the GetDevice(handler) id only in the descriptor: "()" here against a
			// single handler parameter there. That difference is what keeps the two lookups apart.
			const string __id = "getDevice.()Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Ownership of the returned local reference passes to the wrapper, and a zero
			// reference yields null.
			return global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached callback for getOptions(). It follows the same lazy build-once pattern as the other
	/// handler caches in this type.
	/// </summary>
	static Delegate cb_getOptions;
#pragma warning disable 0169
	static Delegate GetGetOptionsHandler ()
	{
		if (cb_getOptions == null)
			cb_getOptions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOptions);
		return cb_getOptions;
	}

	/// <summary>
	/// Java entry point for an overridden Options getter. It wraps native__this without taking
	/// ownership and returns the property as a local reference.
	/// </summary>
	static IntPtr n_GetOptions (IntPtr jnienv, IntPtr native__this)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.Options);
	}
#pragma warning restore 0169

	/// <summary>
	/// The managed view of getOptions(). Each read is a fresh JNI call, and nothing is cached on
	/// the managed side.
	/// </summary>
	public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions Options {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getOptions' and count(parameter)=0]"
		[Register ("getOptions", "()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;", "GetGetOptionsHandler")]
		get {
			const string __id = "getOptions.()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned SumoOptions reference, or returns null when Java returned null.
			return global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached callback for getProfileId().
	/// </summary>
	static Delegate cb_getProfileId;
#pragma warning disable 0169
	static Delegate GetGetProfileIdHandler ()
	{
		if (cb_getProfileId == null)
			cb_getProfileId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProfileId);
		return cb_getProfileId;
	}

	/// <summary>
	/// Java entry point for an overridden ProfileId getter. It converts the managed UUID back to a
	/// JNI local reference for Java.
	/// </summary>
	static IntPtr n_GetProfileId (IntPtr jnienv, IntPtr native__this)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.ProfileId);
	}
#pragma warning restore 0169

	/// <summary>
	/// Exposes the Java UUID as Java.Util.UUID, not System.Guid, so comparing or formatting it goes
	/// through the Java object.
	/// </summary>
	public virtual unsafe global::Java.Util.UUID ProfileId {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getProfileId' and count(parameter)=0]"
		[Register ("getProfileId", "()Ljava/util/UUID;", "GetGetProfileIdHandler")]
		get {
			const string __id = "getProfileId.()Ljava/util/UUID;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetObject with TransferLocalRef wraps the UUID and frees the local reference, and a
			// zero handle gives null.
			return global::Java.Lang.Object.GetObject<Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Cached callback for the addTags overload that takes an ArrayList and a profile-update
	/// handler.
	/// </summary>
	static Delegate cb_addTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
	/// <summary>
	/// Handler named in the Register attribute on AddTags. Its delegate type has four IntPtr
	/// parameters: env, this, list and handler.
	/// </summary>
	static Delegate GetAddTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
	{
		if (cb_addTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
			cb_addTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
		return cb_addTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
	}

	/// <summary>
	/// Java entry point for an overridden AddTags. Each of the two arguments is wrapped without
	/// taking ownership, since Java keeps its references for the length of the call.
	/// </summary>
	static void n_AddTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// FromJniHandle presents the incoming Java ArrayList as an IList<string> for the override.
		// DoNotTransfer leaves the Java reference with the caller.
		System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
		// The handler arrives as a Java object and is exposed through its managed interface, so
		// the override can call its members directly.
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		// Dispatches to the virtual AddTags, which runs the subclass override.
		__this.AddTags (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='addTags' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
	[Register ("addTags", "(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetAddTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
	public virtual unsafe void AddTags (System.Collections.Generic.IList<string> p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1)
	{
		// The descriptor names java.util.ArrayList, so the list handed over below must be an
		// ArrayList on the Java side, which JavaList<string> provides.
		const string __id = "addTags.(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
		// Turns the managed list into a local Java list reference before the try block, so that
		// the finally block always has a handle to release.
		IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
		try {
			// Space for exactly two JNI arguments on the stack. The slot count and their order
			// must match the two parameters in the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The list goes first, matching the ArrayList parameter at position one in the
			// signature.
			__args [0] = new JniArgumentValue (native_p0);
			// A managed null handler is sent as a zero handle, which Java receives as null.
			// Otherwise the handle of the handler's Java peer is passed.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// A virtual call, so a Java subclass that overrides addTags runs its own version.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the local list reference even if the call throws, so repeated calls do not
			// fill up the JNI local reference table.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='charge' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register ("charge", "(Landroid/content/Context;)V", "")]
	public static unsafe void Charge (global::Android.Content.Context p0)
	{
		// A static method on the Java class. It has no callback because static methods cannot be
		// overridden, and the Register attribute's third argument is empty for the same reason.
		const string __id = "charge.(Landroid/content/Context;)V";
		try {
			// One argument slot, for the Context.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Context is sent as a zero handle, and this code does not check for null
			// before calling.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// StaticMethods.InvokeVoidMethod calls the method on the class itself, and no instance
			// is involved.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='charge' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
	[Register ("charge", "(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "")]
	public static unsafe void Charge (global::Android.Content.Context p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p2)
	{
		// The three-argument Charge overload, picked by its full descriptor: Context, then
		// SumoOptions, then the device-update handler.
		const string __id = "charge.(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
		try {
			// Three slots, filled in the same order as the descriptor's parameters.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// Makes the static call with the Context, the options and the handler. Any of them may
			// be a zero handle if the managed value was null.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='charge' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
	[Register ("charge", "(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "")]
	public static unsafe void Charge (global::Android.Content.Context p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
	{
		// The two-argument Charge overload, Context plus device-update handler. It is told apart
		// from the others only by its descriptor string.
		const string __id = "charge.(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The same static call pattern as the other Charge overloads, with two handle
			// arguments.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for the getDevice overload that reports through a SumoDeviceResponseHandler.
	/// It is kept separate from cb_getDevice because the Java signatures differ.
	/// </summary>
	static Delegate cb_getDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_;
#pragma warning disable 0169
	static Delegate GetGetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_Handler ()
	{
		if (cb_getDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ == null)
			cb_getDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_);
		return cb_getDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_;
	}

	/// <summary>
	/// Java entry point for an overridden GetDevice(handler). It wraps the handler and hands it to
	/// the override.
	/// </summary>
	static void n_GetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Goes to the virtual GetDevice(handler) overload, not to the Device property.
		__this.GetDevice (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getDevice' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceResponseHandler']]"
	[Register ("getDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceResponseHandler;)V", "GetGetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_Handler")]
	public virtual unsafe void GetDevice (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler p0)
	{
		// The Java method returns void, so any result has to come back through p0 rather than as a
		// return value.
		const string __id = "getDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceResponseHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual instance call with the handler as the only argument.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for getMessages with only a handler parameter.
	/// </summary>
	static Delegate cb_getMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_;
#pragma warning disable 0169
	static Delegate GetGetMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_Handler ()
	{
		if (cb_getMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ == null)
			cb_getMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_);
		return cb_getMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_;
	}

	/// <summary>
	/// Java entry point for the one-argument GetMessages override.
	/// </summary>
	static void n_GetMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.GetMessages (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getMessages' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.message.SumoMessagesResponseHandler']]"
	[Register ("getMessages", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessagesResponseHandler;)V", "GetGetMessages_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_Handler")]
	public virtual unsafe void GetMessages (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler p0)
	{
		const string __id = "getMessages.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessagesResponseHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Calls the handler-only getMessages overload on this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for the getMessages overload that also takes a java.util.Date. Each overload
	/// needs its own registered callback, so each has its own cache.
	/// </summary>
	static Delegate cb_getMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_;
#pragma warning disable 0169
	static Delegate GetGetMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_Handler ()
	{
		if (cb_getMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ == null)
			cb_getMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_);
		return cb_getMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_;
	}

	/// <summary>
	/// Java entry point for the two-argument GetMessages override. It unpacks the Date and then the
	/// handler, in signature order.
	/// </summary>
	static void n_GetMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The Date stays a Java.Util.Date wrapper and is not converted to System.DateTime. A zero
		// handle gives null.
		Java.Util.Date p0 = global::Java.Lang.Object.GetObject<Java.Util.Date> (native_p0, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.GetMessages (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getMessages' and count(parameter)=2 and parameter[1][@type='java.util.Date'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.message.SumoMessagesResponseHandler']]"
	[Register ("getMessages", "(Ljava/util/Date;Lcom/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessagesResponseHandler;)V", "GetGetMessages_Ljava_util_Date_Lcom_jalvavia_platform_mobile_push_sumosdk_service_message_SumoMessagesResponseHandler_Handler")]
	public virtual unsafe void GetMessages (Java.Util.Date p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message.ISumoMessagesResponseHandler p1)
	{
		// The Date parameter comes first in the descriptor, ahead of the response handler.
		const string __id = "getMessages.(Ljava/util/Date;Lcom/jalvavia/platform/mobile/push/sumosdk/service/message/SumoMessagesResponseHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Sends the Date handle and the handler handle, in that order. Either one may be zero.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for getProfile with a SumoProfileResponseHandler.
	/// </summary>
	static Delegate cb_getProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_;
#pragma warning disable 0169
	static Delegate GetGetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_Handler ()
	{
		if (cb_getProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ == null)
			cb_getProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_);
		return cb_getProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_;
	}

	static void n_GetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Runs the subclass's GetProfile override with the wrapped handler.
		__this.GetProfile (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getProfile' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileResponseHandler']]"
	[Register ("getProfile", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileResponseHandler;)V", "GetGetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_Handler")]
	public virtual unsafe void GetProfile (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler p0)
	{
		const string __id = "getProfile.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileResponseHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to getProfile. Any result is delivered through the handler, since the
			// method returns void.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for getTags with a SumoTagsResponseHandler.
	/// </summary>
	static Delegate cb_getTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
#pragma warning disable 0169
	static Delegate GetGetTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler ()
	{
		if (cb_getTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ == null)
			cb_getTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_);
		return cb_getTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
	}

	static void n_GetTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Hands the wrapped tags handler to the virtual GetTags.
		__this.GetTags (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='getTags' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoTagsResponseHandler']]"
	[Register ("getTags", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V", "GetGetTags_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler")]
	public virtual unsafe void GetTags (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p0)
	{
		const string __id = "getTags.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Calls getTags on this object with the handler handle as its only argument.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for optIn. OptIn and OptOut share a parameter type but need separate caches
	/// because their method names differ.
	/// </summary>
	static Delegate cb_optIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetOptIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
	{
		if (cb_optIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
			cb_optIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OptIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
		return cb_optIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
	}

	/// <summary>
	/// Java entry point for an overridden OptIn.
	/// </summary>
	static void n_OptIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OptIn (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='optIn' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
	[Register ("optIn", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetOptIn_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
	public virtual unsafe void OptIn (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p0)
	{
		const string __id = "optIn.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to optIn, passing the update handler or zero.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for optOut.
	/// </summary>
	static Delegate cb_optOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetOptOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
	{
		if (cb_optOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
			cb_optOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OptOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
		return cb_optOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
	}

	static void n_OptOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.OptOut (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='optOut' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
	[Register ("optOut", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetOptOut_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
	public virtual unsafe void OptOut (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p0)
	{
		const string __id = "optOut.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to optOut, with the same argument packing as OptIn.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for releaseDevice. Unlike the device calls above, its parameter is a
	/// profile-update handler, not a device-update handler.
	/// </summary>
	static Delegate cb_releaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetReleaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
	{
		if (cb_releaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
			cb_releaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReleaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
		return cb_releaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
	}

	static void n_ReleaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Runs the subclass's ReleaseDevice override with the wrapped handler.
		__this.ReleaseDevice (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='releaseDevice' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
	[Register ("releaseDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetReleaseDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
	public virtual unsafe void ReleaseDevice (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p0)
	{
		const string __id = "releaseDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to releaseDevice.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for removeTags, which has the same ArrayList-plus-handler shape as addTags.
	/// </summary>
	static Delegate cb_removeTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetRemoveTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
	{
		if (cb_removeTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
			cb_removeTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
		return cb_removeTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
	}

	static void n_RemoveTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The incoming Java list is presented as IList<string>, while Java keeps ownership of it.
		System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.RemoveTags (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='removeTags' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
	[Register ("removeTags", "(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetRemoveTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
	public virtual unsafe void RemoveTags (System.Collections.Generic.IList<string> p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1)
	{
		const string __id = "removeTags.(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
		// Builds a local Java list reference from p0, which the finally block below releases.
		IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Always frees the list reference, whether or not removeTags threw.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	/// <summary>
	/// Cached callback for saveDevice.
	/// </summary>
	static Delegate cb_saveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
#pragma warning disable 0169
	static Delegate GetSaveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler ()
	{
		if (cb_saveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ == null)
			cb_saveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_);
		return cb_saveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
	}

	static void n_SaveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Runs the subclass's SaveDevice override with the wrapped device model.
		__this.SaveDevice (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='saveDevice' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice']]"
	[Register ("saveDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetSaveDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler")]
	public virtual unsafe void SaveDevice (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0)
	{
		const string __id = "saveDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to saveDevice. There is no handler argument, and the method returns
			// nothing.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for saveProfileId.
	/// </summary>
	static Delegate cb_saveProfileId_Ljava_util_UUID_;
#pragma warning disable 0169
	static Delegate GetSaveProfileId_Ljava_util_UUID_Handler ()
	{
		if (cb_saveProfileId_Ljava_util_UUID_ == null)
			cb_saveProfileId_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveProfileId_Ljava_util_UUID_);
		return cb_saveProfileId_Ljava_util_UUID_;
	}

	static void n_SaveProfileId_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Wraps the incoming UUID without taking ownership, and a zero handle becomes null.
		Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.SaveProfileId (p0);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='saveProfileId' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
	[Register ("saveProfileId", "(Ljava/util/UUID;)V", "GetSaveProfileId_Ljava_util_UUID_Handler")]
	public virtual unsafe void SaveProfileId (Java.Util.UUID p0)
	{
		const string __id = "saveProfileId.(Ljava/util/UUID;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A virtual call to saveProfileId with the UUID handle, or zero for null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for setDevice, which takes a device model and a device-update handler.
	/// </summary>
	static Delegate cb_setDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetSetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
	{
		if (cb_setDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
			cb_setDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
		return cb_setDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
	}

	static void n_SetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		// Runs the subclass's SetDevice override with both wrapped arguments.
		__this.SetDevice (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='setDevice' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.device.SumoDeviceUpdateHandler']]"
	[Register ("setDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetSetDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
	public virtual unsafe void SetDevice (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
	{
		const string __id = "setDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Sends the device first and the handler second, as the descriptor requires.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='setOptions' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions'] and parameter[2][@type='android.content.Context']]"
	[Register ("setOptions", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V", "")]
	public static unsafe void SetOptions (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0, global::Android.Content.Context p1)
	{
		// A static method with the options first and the Context second, the reverse of the order
		// in the three-argument Charge.
		const string __id = "setOptions.(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;Landroid/content/Context;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// A static call, with no instance and no override path.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for setProfile.
	/// </summary>
	static Delegate cb_setProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
	static Delegate GetSetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
	{
		if (cb_setProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
			cb_setProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
		return cb_setProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
	}

	static void n_SetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		// Runs the subclass's SetProfile override with the profile model and the update handler.
		__this.SetProfile (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='setProfile' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
	[Register ("setProfile", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetSetProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
	public virtual unsafe void SetProfile (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1)
	{
		const string __id = "setProfile.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
		}
	}

	/// <summary>
	/// Cached callback for setTags. Unlike addTags and removeTags, its handler is a
	/// SumoTagsResponseHandler.
	/// </summary>
	static Delegate cb_setTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
#pragma warning disable 0169
	static Delegate GetSetTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler ()
	{
		if (cb_setTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ == null)
			cb_setTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_);
		return cb_setTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
	}

	static void n_SetTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The incoming ArrayList is exposed as IList<string>, with ownership left to Java.
		System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
		Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p1 = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.SetTags (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='setTags' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoTagsResponseHandler']]"
	[Register ("setTags", "(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V", "GetSetTags_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler")]
	public virtual unsafe void SetTags (System.Collections.Generic.IList<string> p0, Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p1)
	{
		const string __id = "setTags.(Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V";
		// Creates the local Java list reference outside the try block, so the cleanup in finally
		// always has a value to release.
		IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Releases the list reference on both the normal and the exception path.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='Sumo']/method[@name='shared' and count(parameter)=0]"
	[Register ("shared", "()Lcom/jalvavia/platform/mobile/push/sumosdk/Sumo;", "")]
	public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo Shared ()
	{
		// A static method that takes no arguments and returns a Sumo. The "()" part of the
		// descriptor explains the null argument pointer below.
		const string __id = "shared.()Lcom/jalvavia/platform/mobile/push/sumosdk/Sumo;";
		try {
			// Gets back a local reference to the Java object, which is zero if Java returns null.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetObject returns the managed peer already registered for that Java object if there
			// is one, and otherwise creates a wrapper. It takes over and frees the local
			// reference, and returns null for a zero handle.
			return global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Sumo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}
	}
}
