/*
 * Exposes a Java device-service object to managed code and lets Java call back into managed
 * overrides, with every call crossing JNI. Each Java method has three parts that work together. A
 * public virtual method packs its arguments into a stack-allocated JniArgumentValue array and
 * invokes the Java method named by its "name.signature" string through the shared _members. A
 * static n_ method is the entry point when Java dispatches into a managed subclass; it turns raw
 * handles back into managed objects and calls that virtual method. A Get...Handler method, named
 * in the Register attribute, builds that entry delegate once and caches it in a static cb_ field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device
{
    /// <summary>
    /// DoNotGenerateAcw = true tells the Android build tooling not to emit a Java wrapper class for
    /// this type, because the Java class named in the path already exists and is the real
    /// implementation.
    /// </summary>
    [Register("com/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceService", DoNotGenerateAcw = true)]
    public class SumoDeviceService : Java.Lang.Object
    {
        /// <summary>
        /// Shared, per-class cache of the Java class reference and of method IDs looked up by the
        /// __id strings below. The constructor and every instance method go through it. Passing
        /// typeof(SumoDeviceService) lets it tell whether an instance is exactly this type or a
        /// managed subclass. That difference decides whether a call is dispatched virtually or
        /// non-virtually, so that a subclass's base call reaches the Java code instead of looping
        /// back into its own override.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceService", typeof (SumoDeviceService));

        /// <summary>
        /// Each cb_ field stays null until its Get...Handler first runs, then keeps one delegate
        /// for the rest of the process. The cache also holds a reference to the delegate, so it is
        /// not collected while Java may still call it.
        /// </summary>
        static Delegate cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
        static Delegate cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        static Delegate cb_getDevice_Ljava_lang_String_;
        static Delegate cb_getDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_;
        static Delegate cb_optIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        static Delegate cb_optOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        static Delegate cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
        static Delegate cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        /// <summary>
        /// Cache for the only three-argument entry point, whose shape (profile, device, handler)
        /// must match the delegate cast where it is created.
        /// </summary>
        static Delegate cb_updateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;

        /// <summary>
        /// Raw JNI handle of the Java class, read from _members. The new modifier hides the base
        /// member of the same name so that it refers to this class, not to java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object machinery this class's lookup cache, so calls made
        /// through the base use this Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// The base class compares an instance's runtime type and class against these threshold
        /// values to choose between virtual and non-virtual JNI calls. Both come from _members, so
        /// they always describe exactly this class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists, such as one found by GetObject in the n_
        /// methods. transfer says whether this wrapper takes over the JNI reference or only borrows
        /// it.
        /// </summary>
        protected SumoDeviceService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Creates a new Java instance through the Java constructor that takes one SumoOptions
        /// argument.
        /// </summary>
        [Register (".ctor", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)V", "")]
        public unsafe SumoDeviceService (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and the runtime is only
            // attaching this managed peer to it. Continuing would build a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Constructor signature string. It must match the one in the Register attribute above,
            // or the constructor lookup fails.
            const string __id = "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null p0 is sent as IntPtr.Zero, which Java sees as null.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // Passes the runtime type, not typeof(SumoDeviceService), so that a managed
                // subclass gets an instance of its own Java class. The result is a local
                // reference.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // TransferLocalRef makes this object take ownership of the local reference.
                // Afterwards no other code may delete that reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs after SetHandle so that construction finishes on a Java object that is
                // already tied to this managed peer.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Keeps p0's managed wrapper alive until the JNI call returns. Its raw handle was
                // copied into __args, and without this the wrapper could be finalized and the
                // handle released while the constructor still uses it.
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// The Register attribute on the one-argument DeleteDevice names this method by string. The
        /// runtime calls it when registering native methods for a managed subclass that overrides
        /// DeleteDevice. The first call creates the delegate and later calls return the cached one.
        /// </summary>
        static Delegate GetDeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler ()
        {
            // JNINativeWrapper.CreateDelegate wraps the static entry point so that a managed
            // exception thrown inside it is handled at the JNI boundary instead of escaping into
            // Java unchecked.
            if (cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ == null)
                cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_);
            return cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
        }

        /// <summary>
        /// Entry from Java when deleteDevice runs on a managed subclass. It maps the incoming
        /// handles to managed objects and calls the virtual DeleteDevice, which reaches the
        /// subclass override.
        /// </summary>
        static void n_DeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer: the jnienv and this handles belong to the Java caller, so the managed
            // peer only borrows them and must not free them. If a peer already exists for this
            // Java object, that peer is returned.
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A null native_p0 yields a null SumoDevice, which the override must be ready to
            // handle.
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.DeleteDevice (p0);
        }

        /// <summary>
        /// Calls Java deleteDevice with a single device argument. The third Register value is the
        /// name of the handler method above, which links Java dispatch back to overrides of this
        /// method.
        /// </summary>
        [Register ("deleteDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetDeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler")]
        public virtual unsafe void DeleteDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0)
        {
            // The method name and JNI signature joined by a dot. _members uses this string as the
            // key to find and cache the method ID, so it must match the Java method exactly.
            const string __id = "deleteDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V";
            try {
                // One slot per Java parameter. It lives on the stack and is gone when the method
                // returns, so Java must not keep it.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // Virtual dispatch for an exact SumoDeviceService, non-virtual for a managed
                // subclass. This keeps a subclass's base.DeleteDevice from calling its own
                // override again.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Looked up by name from the Register attribute on the two-argument DeleteDevice. It
        /// caches its delegate in its own cb_ field, separate from the one-argument overload.
        /// </summary>
        static Delegate GetDeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
        {
            if (cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
                cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_DeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
            return cb_deleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        }

        static void n_DeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The handler may be a Java object with no managed peer yet, in which case GetObject
            // creates a wrapper for the interface. A null handle gives null.
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.DeleteDevice (p0, p1);
        }

        /// <summary>
        /// Two-argument deleteDevice. The device and the update handler are passed in that order,
        /// as the signature string requires.
        /// </summary>
        [Register ("deleteDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetDeleteDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
        public virtual unsafe void DeleteDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
        {
            const string __id = "deleteDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The explicit cast to Java.Lang.Object throws InvalidCastException if the handler
                // implements the interface without deriving from Java.Lang.Object. Handlers passed
                // here must therefore be Java-backed objects.
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Handler for the Java getDevice(String) that returns a device. It uses a delegate shape
        /// that returns a handle, unlike the void methods.
        /// </summary>
        static Delegate GetGetDevice_Ljava_lang_String_Handler ()
        {
            if (cb_getDevice_Ljava_lang_String_ == null)
                cb_getDevice_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetDevice_Ljava_lang_String_);
            return cb_getDevice_Ljava_lang_String_;
        }

        static IntPtr n_GetDevice_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the Java string into a managed string without freeing the caller's reference.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice __ret = __this.GetDevice (p0);
            // Returns a new local reference to the result's Java object for Java to own. A null
            // result becomes IntPtr.Zero, which Java sees as null.
            return JNIEnv.ToLocalJniHandle (__ret);
        }

        /// <summary>
        /// Synchronous lookup: the caller gets the device back as the return value, unlike the
        /// overload that takes a response handler.
        /// </summary>
        [Register ("getDevice", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;", "GetGetDevice_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice GetDevice (string p0)
        {
            const string __id = "getDevice.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;";
            // Creates a Java string as a local reference, which must be freed in the finally block
            // below.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // The result holds a local reference to whatever Java returned, possibly null.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // TransferLocalRef gives the returned wrapper ownership of that reference. If Java
                // returned null, the method returns null.
                return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the Java copy of the string even if the Java method threw. JNI allows only
                // a limited number of local references per native frame, so leaks add up in loops.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Handler for the two-argument getDevice, which returns nothing and receives a response
        /// handler instead.
        /// </summary>
        static Delegate GetGetDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_Handler ()
        {
            if (cb_getDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ == null)
                cb_getDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_);
            return cb_getDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_;
        }

        static void n_GetDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // The response handler comes in as a Java object and is wrapped as
            // ISumoDeviceResponseHandler. A null handle yields null.
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.GetDevice (p0, p1);
        }

        /// <summary>
        /// Void overload: this method returns no value. The handler is passed through to the Java
        /// method unchanged.
        /// </summary>
        [Register ("getDevice", "(Ljava/lang/String;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceResponseHandler;)V", "GetGetDevice_Ljava_lang_String_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceResponseHandler_Handler")]
        public virtual unsafe void GetDevice (string p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandler p1)
        {
            const string __id = "getDevice.(Ljava/lang/String;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceResponseHandler;)V";
            // Created before the try block so the finally block always has a value to free, even
            // when __args setup throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                // The same rule as the other handler parameters applies: it must derive from
                // Java.Lang.Object or the cast throws.
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Handler for Java optIn(UUID, handler). It caches its delegate separately from optOut,
        /// even though both share the same delegate shape.
        /// </summary>
        static Delegate GetOptIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
        {
            if (cb_optIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
                cb_optIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OptIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
            return cb_optIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        }

        static void n_OptIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The identifier arrives as a Java.Util.UUID wrapper, not a System.Guid.
            global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OptIn (p0, p1);
        }

        /// <summary>
        /// Takes Java.Util.UUID, not System.Guid, so a caller holding a Guid must convert it to a
        /// Java UUID before calling.
        /// </summary>
        [Register ("optIn", "(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetOptIn_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
        public virtual unsafe void OptIn (global::Java.Util.UUID p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
        {
            const string __id = "optIn.(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null UUID is sent to Java as null. Nothing on this side rejects it.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Handler for Java optOut. Apart from the Java method name and its own cb_ field, it
        /// matches OptIn.
        /// </summary>
        static Delegate GetOptOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
        {
            if (cb_optOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
                cb_optOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OptOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
            return cb_optOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        }

        static void n_OptOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The same conversions as OptIn: a borrowed Java UUID and a handler that may be null.
            global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OptOut (p0, p1);
        }

        /// <summary>
        /// Counterpart of OptIn with the same argument order and types. Only the __id differs, so
        /// the two are easy to mix up when editing.
        /// </summary>
        [Register ("optOut", "(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetOptOut_Ljava_util_UUID_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
        public virtual unsafe void OptOut (global::Java.Util.UUID p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
        {
            // This __id differs from OptIn's only in the method name. Copying that string between
            // the two would silently call the wrong Java method.
            const string __id = "optOut.(Ljava/util/UUID;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Handler for the one-argument updateDevice. It shares the delegate shape of the
        /// one-argument deleteDevice but has its own cache.
        /// </summary>
        static Delegate GetUpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler ()
        {
            if (cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ == null)
                cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_);
            return cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_;
        }

        static void n_UpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Calls the one-argument UpdateDevice, so a subclass override of that overload
            // receives this call, not the two-argument one.
            __this.UpdateDevice (p0);
        }

        /// <summary>
        /// One-argument updateDevice, which takes no handler.
        /// </summary>
        [Register ("updateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetUpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler")]
        public virtual unsafe void UpdateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0)
        {
            const string __id = "updateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The same virtual or non-virtual choice as the other wrappers, keyed on whether
                // this is exactly SumoDeviceService.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Handler for the two-argument updateDevice, which takes a device and an update handler.
        /// </summary>
        static Delegate GetUpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
        {
            if (cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
                cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_UpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
            return cb_updateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        }

        static void n_UpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
            // The overload is chosen by arity. Overriding only one UpdateDevice leaves the other
            // on the base behaviour.
            __this.UpdateDevice (p0, p1);
        }

        /// <summary>
        /// Two-argument updateDevice. The parameter types and order match the one-argument
        /// DeleteDevice with handler, so only the name in __id tells the two apart.
        /// </summary>
        [Register ("updateDevice", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetUpdateDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
        public virtual unsafe void UpdateDevice (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p1)
        {
            const string __id = "updateDevice.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Handler for the only three-argument method. Its delegate shape has three object
        /// parameters after the environment and this handles.
        /// </summary>
        static Delegate GetUpdateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler ()
        {
            if (cb_updateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ == null)
                cb_updateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_UpdateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_);
            return cb_updateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_;
        }

        static void n_UpdateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.SumoDeviceService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The parameter order is profile, then device, then handler, matching the JNI
            // signature. native_p0 is the profile, not the device as in the other methods.
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.UpdateDeviceAndAssociateProfile (p0, p1, p2);
        }

        /// <summary>
        /// Sends a profile and a device together, with the update handler last.
        /// </summary>
        [Register ("updateDeviceAndAssociateProfile", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V", "GetUpdateDeviceAndAssociateProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoProfile_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Lcom_jalvavia_platform_mobile_push_sumosdk_service_device_SumoDeviceUpdateHandler_Handler")]
        public virtual unsafe void UpdateDeviceAndAssociateProfile (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler p2)
        {
            const string __id = "updateDeviceAndAssociateProfile.(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile;Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;Lcom/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler;)V";
            try {
                // Three slots, filled in the order of the Java signature. Swapping the profile and
                // device slots would pass objects of the wrong Java types to the method.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                // Same dispatch rule as the other wrappers. Any argument passed as null reaches
                // Java as null.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }
    }
}
