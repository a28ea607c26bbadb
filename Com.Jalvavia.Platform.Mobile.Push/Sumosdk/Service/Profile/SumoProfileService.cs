/*
 * Exposes a Java profile-service class to .NET on Android. Each public method packs its arguments
 * into a stack-allocated JNI argument block, calls the same-named Java method through the shared
 * _members cache, and converts any returned reference into a managed object. Calls also run the
 * other way: for each overridable method, a lazily built delegate routes a Java call into a static
 * n_ callback, which wraps the raw handles and dispatches to the virtual method, so a managed
 * subclass can override what Java sees. Most operations come in pairs: one form without a handler,
 * and one taking a handler interface as its last argument. Tag lists cross the boundary as Java
 * ArrayList handles that the outgoing calls create and delete themselves, and every managed
 * argument is kept alive until its Java call returns, because only its raw handle is passed.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile {
	/// <summary>
	/// Binds this managed class to the existing Java class named in the attribute; DoNotGenerateAcw
	/// stops the build from emitting a Java wrapper for it, because that Java class already exists.
	/// Each managed instance is a peer holding a handle to one Java object.
	/// </summary>
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileService", DoNotGenerateAcw=true)]
	public class SumoProfileService : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI handle of the bound Java class, read from the shared member cache;
		/// ThresholdClass returns it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member cache, so method IDs are resolved
		/// against the bound Java class and cached per signature rather than looked up on every
		/// call.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference or only borrows it. No Java constructor runs
		/// on this path.
		/// </summary>
		protected SumoProfileService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/constructor[@name='SumoProfileService' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions']]"
		[Register (".ctor", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)V", "")]
		public unsafe SumoProfileService (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the peer was attached before this body ran, as when a
			// Java-side construction activates a managed subclass; creating a second Java object
			// would leave the first orphaned, so construction stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Constructor name and JNI signature (one options object, void return); the member
			// cache uses this string as the key for the constructor's method ID.
			const string __id = "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)V";
			try {
				// One slot per Java parameter; the stack block only has to live for this call,
				// because the JNI call reads the arguments before returning.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null options argument is sent as a zero handle, which Java sees as null;
				// whether the Java constructor accepts that is decided on the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Allocates the Java object; passing the runtime type lets a managed subclass get
				// its own Java counterpart class instead of the bound class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Takes ownership of the returned local reference, which the runtime keeps as this
				// peer's long-lived handle, so it stays valid after this frame ends.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction; depending on the type, the Java constructor runs either
				// in the previous step or here, after the handle has been attached to this peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The options wrapper must stay reachable until the constructor finishes, since
				// only its raw handle went into the argument block and a collected wrapper could
				// release that handle early.
				global::System.GC.KeepAlive (p0);
			}
		}
		/// <summary>
		/// Cached delegate for the Java-to-managed path of two-argument addTags; null until the
		/// runtime first asks for it.
		/// </summary>
		static Delegate cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method through the name in AddTags' Register attribute and calls
		/// it when Java calls must be routed to a managed override.
		/// </summary>
		static Delegate GetAddTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler ()
		{
			// Built on first request and reused afterwards; JNINativeWrapper wraps the static
			// callback so it can be registered as the native implementation of the Java method.
			if (cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_ == null)
				cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddTags_Ljava_util_UUID_Ljava_util_ArrayList_);
			return cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Entry point for a Java call of addTags on a managed subclass peer. The handles are
		/// borrowed from the Java caller, so each conversion uses DoNotTransfer and nothing here
		/// deletes them.
		/// </summary>
		static void n_AddTags_Ljava_util_UUID_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Finds the managed peer that owns this Java object, so the call lands on the real
			// managed instance and its overrides.
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java list as a managed IList without taking ownership; a null
			// Java list gives a null managed list, even though AddTags' parameter is declared
			// non-nullable.
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch: an override in a managed subclass runs here, while the base
			// implementation goes back to Java.
			__this.AddTags (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='addTags' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
		[Register ("addTags", "(Ljava/util/UUID;Ljava/util/ArrayList;)V", "GetAddTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void AddTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1)
		{
			// Method name plus JNI signature, used as the method-ID cache key; the Java parameter
			// is an ArrayList, so the managed list must be converted to one.
			const string __id = "addTags.(Ljava/util/UUID;Ljava/util/ArrayList;)V";
			// Builds a new Java list from the managed tags and returns a local reference to it.
			// This happens before the try block, so if conversion throws there is nothing to
			// delete; a null list yields a zero handle that Java receives as null.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				// Two slots, matching the Java parameters in order: identifier, then tag list.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null identifier is sent as a zero handle, so Java receives null rather than
				// the managed code throwing.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// Calls addTags on the Java object. For an instance of a managed subclass, the
				// runtime makes the call non-virtually against the bound class, so base.AddTags
				// from an override reaches the Java implementation instead of looping back through
				// n_AddTags.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Keeps the managed list reachable until the Java call has returned.
				global::System.GC.KeepAlive (p1);
				// Only a non-null list produced a local reference; freeing it stops repeated calls
				// on a long-lived thread from filling the JNI local reference table.
				if (p1 != null) {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument addTags, the overload that also takes an update
		/// handler.
		/// </summary>
		static Delegate cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the three-argument AddTags' Register attribute; lazily builds the callback the
		/// runtime registers for Java calls to that overload.
		/// </summary>
		static Delegate GetAddTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_AddTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_addTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Java-to-managed entry for addTags with a handler: the identifier, tag list and handler
		/// arrive as borrowed handles and are wrapped before dispatch.
		/// </summary>
		static void n_AddTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The handler is wrapped as the managed interface type. The null-forgiving operator
			// performs no check, so a null handler from Java arrives here as null.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual three-argument AddTags so a managed override sees the
			// call.
			__this.AddTags (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='addTags' and count(parameter)=3 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("addTags", "(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetAddTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void AddTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2)
		{
			// Cache key for the overload whose third parameter is the update handler; the
			// signature must match the Java declaration exactly, or the method lookup fails.
			const string __id = "addTags.(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			// Builds the Java list before the try block; a null list gives a zero handle, and the
			// finally block relies on that to skip deletion.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				// Three slots in Java parameter order: identifier, tag list, handler.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// The cast requires the handler implementation to derive from Java.Lang.Object;
				// any other implementation of the interface throws InvalidCastException here.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Runs the Java overload that reports through the handler; what the handler
				// receives, and when, is decided on the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Only the list's local reference is released here; the identifier and handler
				// handles belong to their wrappers and are not deleted.
				if (p1 != null) {
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps the handler wrapper reachable through the call, for the same reason as the
				// other arguments.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate cache for the two-argument associateDevice callback path.
		/// </summary>
		static Delegate cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached callback, creating it on first use, for Java calls to
		/// associateDevice(profile, device) that must reach managed code.
		/// </summary>
		static Delegate GetAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler ()
		{
			if (cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ == null)
				cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_);
			return cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
		}

		/// <summary>
		/// Called from Java; wraps the profile and device handles, which the Java caller still
		/// owns, and forwards them to the managed AssociateDevice.
		/// </summary>
		static void n_AssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject returns the existing managed peer when one is registered for this handle,
			// so a profile created on the managed side comes back as the same object.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Virtual call, so a managed subclass override receives the Java call.
			__this.AssociateDevice (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='associateDevice' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice']]"
		[Register ("associateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler")]
		public virtual unsafe void AssociateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1)
		{
			// Cache key for associateDevice taking a profile and a device, with no handler.
			const string __id = "associateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Profile and device go as handles of their Java objects; null becomes a Java null
				// for either one.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Calls the Java method; a Java exception thrown by it is raised in managed code
				// when the call returns.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers stay alive until Java returns, since only their handles were
				// passed.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate cache for associateDevice with profile, device and update handler.
		/// </summary>
		static Delegate cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the callback named by the three-argument AssociateDevice registration;
		/// later calls reuse the same delegate.
		/// </summary>
		static Delegate GetAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_AssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_associateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Java-to-managed path for associateDevice with a handler; all three handles are borrowed
		/// and wrapped without taking ownership.
		/// </summary>
		static void n_AssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// The handler arrives wrapped as the update-handler interface, so a managed override
			// can invoke it.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual three-argument AssociateDevice.
			__this.AssociateDevice (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='associateDevice' and count(parameter)=3 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("associateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void AssociateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2)
		{
			// Cache key for associateDevice with a trailing update handler.
			const string __id = "associateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// A null handler is passed as a Java null; whether the Java method accepts that
				// depends on its implementation.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Same dispatch rule as the other calls: virtual for an instance of this class,
				// and non-virtual against the bound Java class for a managed subclass.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Last of the three keep-alives; no list conversion happens in this method, so
				// there is no local reference to free.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate cache for disassociateDevice(profile, device).
		/// </summary>
		static Delegate cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback registered for Java calls to disassociateDevice without a handler,
		/// building it once.
		/// </summary>
		static Delegate GetDisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler ()
		{
			if (cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ == null)
				cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_);
			return cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
		}

		/// <summary>
		/// Entry from Java for disassociateDevice; converts the borrowed profile and device handles
		/// and dispatches to the managed method.
		/// </summary>
		static void n_DisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Lands on the virtual DisassociateDevice, so a subclass override handles the Java
			// call.
			__this.DisassociateDevice (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='disassociateDevice' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice']]"
		[Register ("disassociateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetDisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler")]
		public virtual unsafe void DisassociateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1)
		{
			// Cache key for disassociateDevice taking a profile and a device.
			const string __id = "disassociateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Runs the Java method with the two handles; it returns void, so there is no
				// result to convert.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps both wrappers reachable until the Java call has finished with their
				// handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate cache for disassociateDevice with an update handler.
		/// </summary>
		static Delegate cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Creates on first request, then reuses, the callback for the handler overload of
		/// disassociateDevice.
		/// </summary>
		static Delegate GetDisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_DisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_disassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Called from Java; the profile, device and handler handles are borrowed, wrapped and
		/// passed on.
		/// </summary>
		static void n_DisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Dispatch goes through the virtual three-argument DisassociateDevice.
			__this.DisassociateDevice (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='disassociateDevice' and count(parameter)=3 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("disassociateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetDisassociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void DisassociateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2)
		{
			// Cache key for disassociateDevice with profile, device and update handler.
			const string __id = "disassociateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// As with the other two arguments, this cast needs the handler to be a
				// Java.Lang.Object, or it throws.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Invokes the Java overload; any outcome reaches the caller only through the
				// handler.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Keeps the handler alive for the duration of the call.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument getProfile, which returns a profile.
		/// </summary>
		static Delegate cb_getProfile_Ljava_util_UUID_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the callback for Java calls to getProfile(identifier), building it once; unlike
		/// the void callbacks, this delegate returns a handle.
		/// </summary>
		static Delegate GetGetProfile_Ljava_util_UUID_Handler ()
		{
			if (cb_getProfile_Ljava_util_UUID_ == null)
				cb_getProfile_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetProfile_Ljava_util_UUID_);
			return cb_getProfile_Ljava_util_UUID_;
		}

		/// <summary>
		/// Java-to-managed entry that must hand a result back: the profile returned by the managed
		/// GetProfile becomes a new local reference, which JNI releases when this native method
		/// returns to Java.
		/// </summary>
		static IntPtr n_GetProfile_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The identifier handle is borrowed from the caller and wrapped without taking
			// ownership.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// A null profile becomes a zero handle, which Java receives as null.
			return JNIEnv.ToLocalJniHandle (__this.GetProfile (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='getProfile' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[Register ("getProfile", "(Ljava/util/UUID;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;", "GetGetProfile_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile GetProfile (global::Java.Util.UUID p0)
		{
			// Cache key for getProfile(identifier); the signature's return part names the profile
			// class.
			const string __id = "getProfile.(Ljava/util/UUID;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java method and receives a local reference to the returned profile,
				// which may be null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result and takes over the local reference, so it is released after
				// wrapping; a registered managed peer is reused. A null Java result comes back as
				// null, because the null-forgiving operator does not check.
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// The identifier wrapper is kept alive until the Java call has returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for getProfile with a response handler.
		/// </summary>
		static Delegate cb_getProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the callback for getProfile's handler overload, which returns void and
		/// reports through the handler.
		/// </summary>
		static Delegate GetGetProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_Handler ()
		{
			if (cb_getProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ == null)
				cb_getProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_);
			return cb_getProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_;
		}

		/// <summary>
		/// Java-to-managed entry for getProfile with a response handler; the identifier and handler
		/// are wrapped from borrowed handles.
		/// </summary>
		static void n_GetProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The handler is wrapped as the profile response-handler interface, not the
			// update-handler interface used by the update methods.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual void GetProfile overload; no value goes back to Java on
			// this path.
			__this.GetProfile (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='getProfile' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileResponseHandler']]"
		[Register ("getProfile", "(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileResponseHandler;)V", "GetGetProfile_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileResponseHandler_Handler")]
		public virtual unsafe void GetProfile (global::Java.Util.UUID p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileResponseHandler p1)
		{
			// Cache key for getProfile with a response handler; unlike the one-argument form, this
			// Java method returns void.
			const string __id = "getProfile.(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileResponseHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Calls the Java method; any profile is delivered through the handler rather than
				// returned here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Keeps both wrappers alive until the Java call returns.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate cache for getTags(identifier), which returns a tag list.
		/// </summary>
		static Delegate cb_getTags_Ljava_util_UUID_;
#pragma warning disable 0169
		/// <summary>
		/// Creates, on first use, the callback for Java calls to the returning getTags overload.
		/// </summary>
		static Delegate GetGetTags_Ljava_util_UUID_Handler ()
		{
			if (cb_getTags_Ljava_util_UUID_ == null)
				cb_getTags_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetTags_Ljava_util_UUID_);
			return cb_getTags_Ljava_util_UUID_;
		}

		/// <summary>
		/// Returns a Java list to the Java caller: the managed tags are converted to a new Java
		/// list, and its local reference is handed back for the JNI frame to free.
		/// </summary>
		static IntPtr n_GetTags_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// A null managed result converts to a zero handle, so Java receives null.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.GetTags (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='getTags' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[Register ("getTags", "(Ljava/util/UUID;)Ljava/util/ArrayList;", "GetGetTags_Ljava_util_UUID_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<string>? GetTags (global::Java.Util.UUID p0)
		{
			// Cache key for getTags; the Java method returns an ArrayList, which is turned back
			// into a managed list.
			const string __id = "getTags.(Ljava/util/UUID;)Ljava/util/ArrayList;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls Java and receives a local reference to the returned list, possibly null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Java list as IList<string> and takes over the local reference; a null
				// Java result returns null, which is why the return type is nullable.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The identifier wrapper stays reachable until Java returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for getTags with a tags response handler.
		/// </summary>
		static Delegate cb_getTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the callback for the handler overload of getTags.
		/// </summary>
		static Delegate GetGetTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler ()
		{
			if (cb_getTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ == null)
				cb_getTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_);
			return cb_getTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
		}

		/// <summary>
		/// Entry from Java for getTags with a tags response handler; converts both borrowed handles
		/// and dispatches.
		/// </summary>
		static void n_GetTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The handler is wrapped as the tags response-handler interface.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Virtual call, so a managed subclass override handles the Java request.
			__this.GetTags (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='getTags' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoTagsResponseHandler']]"
		[Register ("getTags", "(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V", "GetGetTags_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler")]
		public virtual unsafe void GetTags (global::Java.Util.UUID p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p1)
		{
			// Cache key for getTags with a tags response handler; this Java method returns void.
			const string __id = "getTags.(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Runs the Java method; any tags come back through the handler.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Keeps both wrappers alive until the Java call has returned.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate cache for removeTags(identifier, tag list).
		/// </summary>
		static Delegate cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the removeTags callback once and returns that same delegate from then on.
		/// </summary>
		static Delegate GetRemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler ()
		{
			if (cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_ == null)
				cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_);
			return cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Entry from Java for removeTags; the list handle is borrowed, wrapped without taking
		/// ownership, and not freed here.
		/// </summary>
		static void n_RemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// A null Java list becomes a null managed list.
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual RemoveTags.
			__this.RemoveTags (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='removeTags' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
		[Register ("removeTags", "(Ljava/util/UUID;Ljava/util/ArrayList;)V", "GetRemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void RemoveTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1)
		{
			// Cache key for removeTags; as with addTags, the tags travel as a Java ArrayList.
			const string __id = "removeTags.(Ljava/util/UUID;Ljava/util/ArrayList;)V";
			// Creates the Java list before entering the try block, so a conversion failure leaves
			// nothing to clean up; a null list gives a zero handle.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the newly built list reference rather than a handle owned by some
				// wrapper.
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Deletes the local list reference created above; skipped for a null list, because
				// no reference was made.
				if (p1 != null) {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate cache for removeTags with an update handler.
		/// </summary>
		static Delegate cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the callback for the handler overload of removeTags.
		/// </summary>
		static Delegate GetRemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_RemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_removeTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Entry from Java for removeTags with a handler: wraps the identifier, list and handler,
		/// all of them borrowed.
		/// </summary>
		static void n_RemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The handler is wrapped as the update-handler interface, as in the other update
			// operations.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the virtual three-argument RemoveTags.
			__this.RemoveTags (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='removeTags' and count(parameter)=3 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("removeTags", "(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetRemoveTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void RemoveTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2)
		{
			// Cache key for removeTags with a trailing update handler.
			const string __id = "removeTags.(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			// Converts the tags to a Java list outside the try block; finally deletes the handle
			// only if it is non-zero.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The second slot carries the new list reference, and the handler goes third,
				// matching the Java parameter order.
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				if (p1 != null) {
					// Frees the local list reference after the Java call has returned.
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// The handler wrapper is kept alive until this point.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate cache for updateProfile(profile).
		/// </summary>
		static Delegate cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the updateProfile callback on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetUpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Handler ()
		{
			if (cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_ == null)
				cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_);
			return cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_;
		}

		/// <summary>
		/// Entry from Java for updateProfile; wraps the borrowed profile handle and forwards it.
		/// </summary>
		static void n_UpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Virtual dispatch to UpdateProfile, so an override receives the call.
			__this.UpdateProfile (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='updateProfile' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile']]"
		[Register ("updateProfile", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;)V", "GetUpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Handler")]
		public virtual unsafe void UpdateProfile (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0)
		{
			// Cache key for updateProfile with only a profile argument.
			const string __id = "updateProfile.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Runs the Java method with the profile handle; a null profile is passed as a Java
				// null.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The profile wrapper stays alive until Java has returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for updateProfile with an update handler.
		/// </summary>
		static Delegate cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the callback for the handler overload of updateProfile.
		/// </summary>
		static Delegate GetUpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_UpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_updateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Entry from Java for updateProfile with a handler; the profile and handler arrive as
		/// borrowed handles.
		/// </summary>
		static void n_UpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual two-argument UpdateProfile.
			__this.UpdateProfile (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='updateProfile' and count(parameter)=2 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("updateProfile", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetUpdateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void UpdateProfile (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p1)
		{
			// Cache key for updateProfile with a profile and an update handler.
			const string __id = "updateProfile.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Calls the Java overload; any outcome is reported through the handler.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				// Keeps both wrappers alive until the call returns.
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate cache for updateProfileAndAssociateDevice, the only operation bound here solely
		/// in its handler form.
		/// </summary>
		static Delegate cb_updateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the callback for updateProfileAndAssociateDevice.
		/// </summary>
		static Delegate GetUpdateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler ()
		{
			if (cb_updateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ == null)
				cb_updateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_UpdateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_);
			return cb_updateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_;
		}

		/// <summary>
		/// Entry from Java; wraps the profile, device and handler from borrowed handles and
		/// forwards them.
		/// </summary>
		static void n_UpdateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Virtual dispatch to UpdateProfileAndAssociateDevice.
			__this.UpdateProfileAndAssociateDevice (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='updateProfileAndAssociateDevice' and count(parameter)=3 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoProfile'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.model.SumoDevice'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoProfileUpdateHandler']]"
		[Register ("updateProfileAndAssociateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V", "GetUpdateProfileAndAssociateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoProfileUpdateHandler_Handler")]
		public virtual unsafe void UpdateProfileAndAssociateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoProfileUpdateHandler p2)
		{
			// Cache key for the combined operation taking a profile, a device and an update
			// handler.
			const string __id = "updateProfileAndAssociateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileUpdateHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// A single Java call carries both the profile and the device; this method does not
				// split it into the separate update and associate calls.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Keeps the handler alive until the Java call returns; the other two were kept
				// alive just above.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate cache for updateTags(identifier, tag list).
		/// </summary>
		static Delegate cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the updateTags callback once and reuses it.
		/// </summary>
		static Delegate GetUpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler ()
		{
			if (cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_ == null)
				cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_UpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_);
			return cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Entry from Java for updateTags; wraps the borrowed identifier and list handles.
		/// </summary>
		static void n_UpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual UpdateTags.
			__this.UpdateTags (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='updateTags' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
		[Register ("updateTags", "(Ljava/util/UUID;Ljava/util/ArrayList;)V", "GetUpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void UpdateTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1)
		{
			// Cache key for updateTags; tags travel as a Java ArrayList.
			const string __id = "updateTags.(Ljava/util/UUID;Ljava/util/ArrayList;)V";
			// Converts the managed tags to a new Java list before the try block; a null list gives
			// a zero handle.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// Calls the Java method with the identifier and the list.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Deletes the local list reference only when one was created.
				if (p1 != null) {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate cache for updateTags with a handler; unlike addTags and removeTags, this
		/// overload takes the tags response handler, not the update handler.
		/// </summary>
		static Delegate cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the callback for the handler overload of updateTags.
		/// </summary>
		static Delegate GetUpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler ()
		{
			if (cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ == null)
				cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_UpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_);
			return cb_updateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_;
		}

		/// <summary>
		/// Entry from Java; wraps the identifier, list and tags response handler from borrowed
		/// handles.
		/// </summary>
		static void n_UpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			SumoProfileService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.SumoProfileService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<string>? p1 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The third argument is wrapped as the tags response-handler interface, matching the
			// Java signature.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual three-argument UpdateTags.
			__this.UpdateTags (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.profile']/class[@name='SumoProfileService']/method[@name='updateTags' and count(parameter)=3 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.service.profile.SumoTagsResponseHandler']]"
		[Register ("updateTags", "(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V", "GetUpdateTags_Ljava_util_UUID_Ljava_util_ArrayList_Lcom_jalvavia_platform_mobile_push_sumosdk_service_profile_SumoTagsResponseHandler_Handler")]
		public virtual unsafe void UpdateTags (global::Java.Util.UUID p0, global::System.Collections.Generic.IList<string> p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile.ISumoTagsResponseHandler p2)
		{
			// Cache key for updateTags with a tags response handler; it must match the Java
			// declaration exactly.
			const string __id = "updateTags.(Ljava/util/UUID;Ljava/util/ArrayList;Lcom/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoTagsResponseHandler;)V";
			// Builds the Java list outside the try block, so a failure here leaves no reference to
			// free.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Invokes the Java overload; any tags reported come back through the handler.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				if (p1 != null) {
					// Releases the local list reference after the call.
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps the handler alive until the end of the call.
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Member cache shared by every instance: it holds the Java class for the named JNI type
		/// and caches constructor and method IDs under the string keys used above. Being static and
		/// read-only, one cache serves this type for the life of the process.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/service/profile/SumoProfileService", typeof (SumoProfileService));
		/// <summary>
		/// Reports the bound Java class as the boundary the base object compares against when
		/// deciding how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return SumoProfileService.class_ref; }
		}

		/// <summary>
		/// Managed type registered with the member cache, used together with ThresholdClass by the
		/// base Java.Lang.Object.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return SumoProfileService._members.ManagedPeerType; }
		}
	}
}
