/*
 * Exposes a Java profile class to .NET as a managed peer: each property getter or setter forwards
 * to the matching Java accessor through JNI, and each Java accessor can call back into a managed
 * override. Calls from .NET go through the shared static _members table, which finds the Java
 * class and method IDs by keys of the form name.signature. Calls from Java arrive at the static n_
 * methods, which find the managed peer for the Java this reference and call the virtual member, so
 * a subclass override runs. Strings, lists and UUIDs are converted at the boundary, and each local
 * reference a setter creates is deleted in a finally block.
 */
namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model
{
    using global::Android.Runtime;
    using Java.Interop;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Binds this managed type to the Java class named by the JNI path. DoNotGenerateAcw tells the
    /// Android build not to create a Java wrapper class for it, because the Java class already
    /// exists and this type only mirrors it.
    /// </summary>
    [global::Android.Runtime.Register("com/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile", DoNotGenerateAcw = true)]
    public class SumoProfile : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI handle of the Java class, read from the shared _members table. It is internal so
        /// other code in the assembly can reach the class handle without a second lookup.
        /// </summary>
        internal static nint class_ref
        {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        /// <summary>
        /// Hands the base Java.Lang.Object machinery this class's member table, so method lookups
        /// resolve against this Java class rather than a base class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get => _members;
        }

        /// <summary>
        /// Together with ThresholdType, tells the base class which Java class and managed type this
        /// peer covers. When an instance's runtime type is a managed subclass, calls are routed
        /// non-virtually to this Java class so that an override calling base does not re-enter
        /// itself.
        /// </summary>
        protected override nint ThresholdClass
        {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        /// <summary>
        /// The managed type registered in _members, which is SumoProfile itself; a subclass
        /// instance differs from it, and that difference selects the non-virtual call path.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get => _members.ManagedPeerType;
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists. transfer tells the base
        /// constructor whether it takes over javaReference and must release it after making its own
        /// reference, or must leave it to the caller.
        /// </summary>
        protected SumoProfile(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object through the no-argument Java constructor, whose JNI signature
        /// "()V" means no arguments and a void result, and attaches it to this peer.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe SumoProfile() : base(global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a Java instance is already attached to this peer, for example
            // when the Java side created the object and the runtime is now building its managed
            // peer; making a second one here would leave two Java objects behind one peer.
            if (Handle != global::System.IntPtr.Zero)
            {
                return;
            }

            // Passes GetType() rather than typeof(SumoProfile), so a managed subclass gets a Java
            // object of its own Java class, one that can call back into its overrides.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // TransferLocalRef hands the local reference from StartCreateInstance to the peer,
            // which keeps its own reference and deletes the local one. The handle is set before
            // FinishCreateInstance so a callback arriving while the Java constructor runs can
            // already find this peer.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the "()V" constructor on the object allocated above; StartCreateInstance and
            // FinishCreateInstance form one creation and belong together in this order.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Cached JNI callback for getAssociateType. It stays null until the runtime asks for it
        /// through the handler method named in the Register attribute, which is needed when a
        /// managed subclass overrides AssociateType.
        /// </summary>
        static Delegate cb_getAssociateType;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate on the first request and reuses it afterwards. JNINativeWrapper
        /// wraps n_GetAssociateType so a managed exception thrown inside it is passed back to Java
        /// rather than crossing the native frame. The null check takes no lock, so two threads may
        /// each build a delegate; both call the same method.
        /// </summary>
        static Delegate GetGetAssociateTypeHandler()
        {
            if (cb_getAssociateType is null)
                cb_getAssociateType = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetAssociateType);
            return cb_getAssociateType;
        }

        /// <summary>
        /// Entry point when Java calls getAssociateType on an object whose managed peer may
        /// override it. native__this is the Java this reference; it belongs to the Java caller,
        /// hence DoNotTransfer when looking up the peer.
        /// </summary>
        static IntPtr n_GetAssociateType(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads through the virtual property, so a subclass override runs. The result becomes
            // a new Java string reference returned to Java, and a null string becomes a Java null.
            return JNIEnv.NewString(__this.AssociateType);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setAssociateType(String). The suffix in the field name spells the
        /// JNI parameter type, so overloads that share a Java name get separate fields.
        /// </summary>
        static Delegate cb_setAssociateType_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy build-once pattern as the getter's handler; Action rather than Func because
        /// the Java method returns void.
        /// </summary>
        static Delegate GetSetAssociateType_Ljava_lang_String_Handler()
        {
            if (cb_setAssociateType_Ljava_lang_String_ is null)
                cb_setAssociateType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetAssociateType_Ljava_lang_String_);
            return cb_setAssociateType_Ljava_lang_String_;
        }

        /// <summary>
        /// Java passes the String argument as the raw reference native_p0. GetString reads its text
        /// with DoNotTransfer because that reference belongs to the caller's JNI frame and is freed
        /// with it.
        /// </summary>
        static void n_SetAssociateType_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the virtual property lets a subclass override of the setter run.
            __this.AssociateType = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to the Java pair getAssociateType and setAssociateType. Each
        /// access is a JNI call into the Java object; no value is kept on the managed side between
        /// calls.
        /// </summary>
        public unsafe virtual string AssociateType
        {
            [Register("getAssociateType", "()Ljava/lang/String;", "GetGetAssociateTypeHandler")]
            get
            {
                // The key joins the Java method name and its JNI signature; _members uses it to
                // look up the method ID on first use and reuse it after. Here
                // "()Ljava/lang/String;" reads as no arguments and a java.lang.String result.
                const string __id = "getAssociateType.()Ljava/lang/String;";
                // InvokeVirtual calls the Java method virtually when this is exactly a
                // SumoProfile, and non-virtually on this class when it is a managed subclass, so a
                // subclass override that calls base reaches Java instead of looping back into
                // itself.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // TransferLocalRef makes GetString delete the returned local reference after
                // reading it; a Java null yields a null string.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setAssociateType", "(Ljava/lang/String;)V", "GetSetAssociateType_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setAssociateType.(Ljava/lang/String;)V";
                // NewString makes a new local reference holding the text, or a zero handle for a
                // null value, which Java receives as null.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    // stackalloc places the one-slot argument array on the stack, so the call
                    // allocates nothing on the managed heap.
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Runs even when the Java setter throws, so each call frees its reference;
                    // without it, many sets in a row could fill the JNI local reference table.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getCountryCode, created only when the runtime asks for it, as with
        /// AssociateType.
        /// </summary>
        static Delegate cb_getCountryCode;
#pragma warning disable 0169
        static Delegate GetGetCountryCodeHandler()
        {
            if (cb_getCountryCode is null)
                cb_getCountryCode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetCountryCode);
            return cb_getCountryCode;
        }

        /// <summary>
        /// Java-to-managed path for getCountryCode: finds the peer, reads the virtual property, and
        /// returns a new Java string or a Java null.
        /// </summary>
        static IntPtr n_GetCountryCode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.CountryCode);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setCountryCode(String), kept apart from the getter's field.
        /// </summary>
        static Delegate cb_setCountryCode_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetCountryCode_Ljava_lang_String_Handler()
        {
            if (cb_setCountryCode_Ljava_lang_String_ is null)
                cb_setCountryCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetCountryCode_Ljava_lang_String_);
            return cb_setCountryCode_Ljava_lang_String_;
        }

        /// <summary>
        /// The incoming String reference stays owned by the Java caller; only its text is copied
        /// into p0.
        /// </summary>
        static void n_SetCountryCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CountryCode = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getCountryCode and setCountryCode; like AssociateType, the
        /// value lives only in the Java object.
        /// </summary>
        public unsafe virtual string CountryCode
        {
            [Register("getCountryCode", "()Ljava/lang/String;", "GetGetCountryCodeHandler")]
            get
            {
                const string __id = "getCountryCode.()Ljava/lang/String;";
                // Routed virtually or non-virtually by the instance's runtime type, as described
                // for AssociateType.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setCountryCode", "(Ljava/lang/String;)V", "GetSetCountryCode_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setCountryCode.(Ljava/lang/String;)V";
                // A null value becomes a zero handle, so Java receives null.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Frees the local string reference whether or not the Java call succeeded.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getDivNbr; its type Func&lt;IntPtr, IntPtr, int&gt; matches the JNI
        /// signature "()I", an int result with no arguments besides the environment and this.
        /// </summary>
        static Delegate cb_getDivNbr;
#pragma warning disable 0169
        static Delegate GetGetDivNbrHandler()
        {
            if (cb_getDivNbr is null)
                cb_getDivNbr = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetDivNbr);
            return cb_getDivNbr;
        }

        /// <summary>
        /// Primitive result: the int goes back to Java as is, with no reference to create or free.
        /// </summary>
        static int n_GetDivNbr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DivNbr;
        }
#pragma warning restore 0169

        static Delegate cb_setDivNbr_I;
#pragma warning disable 0169
        /// <summary>
        /// Action&lt;IntPtr, IntPtr, int&gt; matches "(I)V": one int argument and no result.
        /// </summary>
        static Delegate GetSetDivNbr_IHandler()
        {
            if (cb_setDivNbr_I is null)
                cb_setDivNbr_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetDivNbr_I);
            return cb_setDivNbr_I;
        }

        /// <summary>
        /// p0 arrives as a plain 32-bit value, so unlike the string setters there is nothing to
        /// read or release.
        /// </summary>
        static void n_SetDivNbr_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DivNbr = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Int property mapped to getDivNbr and setDivNbr. A Java int and a C# int are both 32
        /// bits, so every value passes unchanged, from -2147483648 to 2147483647.
        /// </summary>
        public unsafe virtual int DivNbr
        {
            [Register("getDivNbr", "()I", "GetGetDivNbrHandler")]
            get
            {
                const string __id = "getDivNbr.()I";
                // InvokeVirtualInt32Method returns the Java int directly, without a reference in
                // between.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }

            [Register("setDivNbr", "(I)V", "GetSetDivNbr_IHandler")]
            set
            {
                const string __id = "setDivNbr.(I)V";
                // A primitive argument goes into the slot by value; no try/finally is needed
                // because no reference is created.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for getDomain, built on first request only.
        /// </summary>
        static Delegate cb_getDomain;
#pragma warning disable 0169
        static Delegate GetGetDomainHandler()
        {
            if (cb_getDomain is null)
                cb_getDomain = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetDomain);
            return cb_getDomain;
        }

        /// <summary>
        /// Returns Domain to Java as a new string reference, or null when the property is null.
        /// </summary>
        static IntPtr n_GetDomain(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Domain);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setDomain(String).
        /// </summary>
        static Delegate cb_setDomain_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetDomain_Ljava_lang_String_Handler()
        {
            if (cb_setDomain_Ljava_lang_String_ is null)
                cb_setDomain_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDomain_Ljava_lang_String_);
            return cb_setDomain_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the caller-owned String argument without taking ownership, then assigns it through
        /// the virtual property.
        /// </summary>
        static void n_SetDomain_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Domain = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getDomain and setDomain; like the other string properties,
        /// each read returns a fresh managed string built from the Java value.
        /// </summary>
        public unsafe virtual string Domain
        {
            [Register("getDomain", "()Ljava/lang/String;", "GetGetDomainHandler")]
            get
            {
                const string __id = "getDomain.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setDomain", "(Ljava/lang/String;)V", "GetSetDomain_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setDomain.(Ljava/lang/String;)V";
                // Creates the argument reference that the finally block below deletes.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Keeps the local reference count balanced even if setDomain throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Callback for isAssociateTypeSet. Only a getter exists for this query, so there is one
        /// cached delegate here instead of a get/set pair.
        /// </summary>
        static Delegate cb_isAssociateTypeSet;
#pragma warning disable 0169
        static Delegate GetIsAssociateTypeSetHandler()
        {
            if (cb_isAssociateTypeSet is null)
                cb_isAssociateTypeSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsAssociateTypeSet);
            return cb_isAssociateTypeSet;
        }

        /// <summary>
        /// Returns the managed property's value, which the native wrapper hands back to Java as a
        /// JNI boolean.
        /// </summary>
        static bool n_IsAssociateTypeSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsAssociateTypeSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool that asks the Java object through isAssociateTypeSet; "()Z" means no
        /// arguments and a boolean result. The answer comes from the Java object and no managed
        /// state is read.
        /// </summary>
        public unsafe virtual bool IsAssociateTypeSet
        {
            [Register("isAssociateTypeSet", "()Z", "GetIsAssociateTypeSetHandler")]
            get
            {
                const string __id = "isAssociateTypeSet.()Z";
                // InvokeVirtualBooleanMethod converts the JNI boolean to a C# bool.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isCountryCodeSet, built lazily like the other query callbacks.
        /// </summary>
        static Delegate cb_isCountryCodeSet;
#pragma warning disable 0169
        static Delegate GetIsCountryCodeSetHandler()
        {
            if (cb_isCountryCodeSet is null)
                cb_isCountryCodeSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsCountryCodeSet);
            return cb_isCountryCodeSet;
        }

        /// <summary>
        /// Lets Java reach a managed override of IsCountryCodeSet.
        /// </summary>
        static bool n_IsCountryCodeSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsCountryCodeSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Asks Java through isCountryCodeSet. It and CountryCode are separate JNI calls, so if the
        /// Java object changes between them, the two answers can disagree.
        /// </summary>
        public unsafe virtual bool IsCountryCodeSet
        {
            [Register("isCountryCodeSet", "()Z", "GetIsCountryCodeSetHandler")]
            get
            {
                const string __id = "isCountryCodeSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isDivNbrSet.
        /// </summary>
        static Delegate cb_isDivNbrSet;
#pragma warning disable 0169
        static Delegate GetIsDivNbrSetHandler()
        {
            if (cb_isDivNbrSet is null)
                cb_isDivNbrSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsDivNbrSet);
            return cb_isDivNbrSet;
        }

        /// <summary>
        /// Java-to-managed path for isDivNbrSet, reading the virtual property.
        /// </summary>
        static bool n_IsDivNbrSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsDivNbrSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isDivNbrSet. DivNbr itself is an int and cannot be null, so this
        /// separate query is the way to ask the Java object about that field.
        /// </summary>
        public unsafe virtual bool IsDivNbrSet
        {
            [Register("isDivNbrSet", "()Z", "GetIsDivNbrSetHandler")]
            get
            {
                const string __id = "isDivNbrSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isDomainSet.
        /// </summary>
        static Delegate cb_isDomainSet;
#pragma warning disable 0169
        static Delegate GetIsDomainSetHandler()
        {
            if (cb_isDomainSet is null)
                cb_isDomainSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsDomainSet);
            return cb_isDomainSet;
        }

        /// <summary>
        /// Returns the peer's IsDomainSet so Java sees any managed override.
        /// </summary>
        static bool n_IsDomainSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsDomainSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isDomainSet, answered by the Java object on each access.
        /// </summary>
        public unsafe virtual bool IsDomainSet
        {
            [Register("isDomainSet", "()Z", "GetIsDomainSetHandler")]
            get
            {
                const string __id = "isDomainSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isMarketNbrSet.
        /// </summary>
        static Delegate cb_isMarketNbrSet;
#pragma warning disable 0169
        static Delegate GetIsMarketNbrSetHandler()
        {
            if (cb_isMarketNbrSet is null)
                cb_isMarketNbrSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsMarketNbrSet);
            return cb_isMarketNbrSet;
        }

        /// <summary>
        /// Java-to-managed path for isMarketNbrSet.
        /// </summary>
        static bool n_IsMarketNbrSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMarketNbrSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isMarketNbrSet; the matching int property MarketNbr is declared
        /// further down.
        /// </summary>
        public unsafe virtual bool IsMarketNbrSet
        {
            [Register("isMarketNbrSet", "()Z", "GetIsMarketNbrSetHandler")]
            get
            {
                const string __id = "isMarketNbrSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isPayTypeSet.
        /// </summary>
        static Delegate cb_isPayTypeSet;
#pragma warning disable 0169
        static Delegate GetIsPayTypeSetHandler()
        {
            if (cb_isPayTypeSet is null)
                cb_isPayTypeSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsPayTypeSet);
            return cb_isPayTypeSet;
        }

        /// <summary>
        /// Java-to-managed path for isPayTypeSet.
        /// </summary>
        static bool n_IsPayTypeSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsPayTypeSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isPayTypeSet, answered by the Java object.
        /// </summary>
        public unsafe virtual bool IsPayTypeSet
        {
            [Register("isPayTypeSet", "()Z", "GetIsPayTypeSetHandler")]
            get
            {
                const string __id = "isPayTypeSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isProfileIdSet.
        /// </summary>
        static Delegate cb_isProfileIdSet;
#pragma warning disable 0169
        static Delegate GetIsProfileIdSetHandler()
        {
            if (cb_isProfileIdSet is null)
                cb_isProfileIdSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsProfileIdSet);
            return cb_isProfileIdSet;
        }

        /// <summary>
        /// Java-to-managed path for isProfileIdSet.
        /// </summary>
        static bool n_IsProfileIdSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsProfileIdSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isProfileIdSet. ProfileId can be assigned through either the UUID
        /// property or SetProfileId(string); this query is one Java call and does not say which of
        /// them was used.
        /// </summary>
        public unsafe virtual bool IsProfileIdSet
        {
            [Register("isProfileIdSet", "()Z", "GetIsProfileIdSetHandler")]
            get
            {
                const string __id = "isProfileIdSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isRegionNbrSet.
        /// </summary>
        static Delegate cb_isRegionNbrSet;
#pragma warning disable 0169
        static Delegate GetIsRegionNbrSetHandler()
        {
            if (cb_isRegionNbrSet is null)
                cb_isRegionNbrSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsRegionNbrSet);
            return cb_isRegionNbrSet;
        }

        /// <summary>
        /// Java-to-managed path for isRegionNbrSet.
        /// </summary>
        static bool n_IsRegionNbrSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsRegionNbrSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isRegionNbrSet; RegionNbr is a primitive int, so this query is the
        /// way to ask Java about that field.
        /// </summary>
        public unsafe virtual bool IsRegionNbrSet
        {
            [Register("isRegionNbrSet", "()Z", "GetIsRegionNbrSetHandler")]
            get
            {
                const string __id = "isRegionNbrSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isSiteNbrSet.
        /// </summary>
        static Delegate cb_isSiteNbrSet;
#pragma warning disable 0169
        static Delegate GetIsSiteNbrSetHandler()
        {
            if (cb_isSiteNbrSet is null)
                cb_isSiteNbrSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsSiteNbrSet);
            return cb_isSiteNbrSet;
        }

        /// <summary>
        /// Java-to-managed path for isSiteNbrSet.
        /// </summary>
        static bool n_IsSiteNbrSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsSiteNbrSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isSiteNbrSet.
        /// </summary>
        public unsafe virtual bool IsSiteNbrSet
        {
            [Register("isSiteNbrSet", "()Z", "GetIsSiteNbrSetHandler")]
            get
            {
                const string __id = "isSiteNbrSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isStateCodeSet.
        /// </summary>
        static Delegate cb_isStateCodeSet;
#pragma warning disable 0169
        static Delegate GetIsStateCodeSetHandler()
        {
            if (cb_isStateCodeSet is null)
                cb_isStateCodeSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsStateCodeSet);
            return cb_isStateCodeSet;
        }

        /// <summary>
        /// Java-to-managed path for isStateCodeSet.
        /// </summary>
        static bool n_IsStateCodeSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsStateCodeSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isStateCodeSet.
        /// </summary>
        public unsafe virtual bool IsStateCodeSet
        {
            [Register("isStateCodeSet", "()Z", "GetIsStateCodeSetHandler")]
            get
            {
                const string __id = "isStateCodeSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isStorePrimaryJobCodeSet.
        /// </summary>
        static Delegate cb_isStorePrimaryJobCodeSet;
#pragma warning disable 0169
        static Delegate GetIsStorePrimaryJobCodeSetHandler()
        {
            if (cb_isStorePrimaryJobCodeSet is null)
                cb_isStorePrimaryJobCodeSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsStorePrimaryJobCodeSet);
            return cb_isStorePrimaryJobCodeSet;
        }

        /// <summary>
        /// Java-to-managed path for isStorePrimaryJobCodeSet.
        /// </summary>
        static bool n_IsStorePrimaryJobCodeSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsStorePrimaryJobCodeSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isStorePrimaryJobCodeSet.
        /// </summary>
        public unsafe virtual bool IsStorePrimaryJobCodeSet
        {
            [Register("isStorePrimaryJobCodeSet", "()Z", "GetIsStorePrimaryJobCodeSetHandler")]
            get
            {
                const string __id = "isStorePrimaryJobCodeSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isTagsSet.
        /// </summary>
        static Delegate cb_isTagsSet;
#pragma warning disable 0169
        static Delegate GetIsTagsSetHandler()
        {
            if (cb_isTagsSet is null)
                cb_isTagsSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsTagsSet);
            return cb_isTagsSet;
        }

        /// <summary>
        /// Java-to-managed path for isTagsSet.
        /// </summary>
        static bool n_IsTagsSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsTagsSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isTagsSet, asked of the Java object separately from any read of
        /// Tags.
        /// </summary>
        public unsafe virtual bool IsTagsSet
        {
            [Register("isTagsSet", "()Z", "GetIsTagsSetHandler")]
            get
            {
                const string __id = "isTagsSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isUserIdSet.
        /// </summary>
        static Delegate cb_isUserIdSet;
#pragma warning disable 0169
        static Delegate GetIsUserIdSetHandler()
        {
            if (cb_isUserIdSet is null)
                cb_isUserIdSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsUserIdSet);
            return cb_isUserIdSet;
        }

        /// <summary>
        /// Java-to-managed path for isUserIdSet.
        /// </summary>
        static bool n_IsUserIdSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsUserIdSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isUserIdSet.
        /// </summary>
        public unsafe virtual bool IsUserIdSet
        {
            [Register("isUserIdSet", "()Z", "GetIsUserIdSetHandler")]
            get
            {
                const string __id = "isUserIdSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Callback for isWinNbrSet.
        /// </summary>
        static Delegate cb_isWinNbrSet;
#pragma warning disable 0169
        static Delegate GetIsWinNbrSetHandler()
        {
            if (cb_isWinNbrSet is null)
                cb_isWinNbrSet = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsWinNbrSet);
            return cb_isWinNbrSet;
        }

        /// <summary>
        /// Java-to-managed path for isWinNbrSet.
        /// </summary>
        static bool n_IsWinNbrSet(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsWinNbrSet;
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only bool from isWinNbrSet; WinNbr is a primitive long, so this query is the way to
        /// ask Java about that field.
        /// </summary>
        public unsafe virtual bool IsWinNbrSet
        {
            [Register("isWinNbrSet", "()Z", "GetIsWinNbrSetHandler")]
            get
            {
                const string __id = "isWinNbrSet.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }
        /// <summary>
        /// Cached callback for getMarketNbr, typed to return an int as "()I" requires.
        /// </summary>
        static Delegate cb_getMarketNbr;
#pragma warning disable 0169
        static Delegate GetGetMarketNbrHandler()
        {
            if (cb_getMarketNbr is null)
                cb_getMarketNbr = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetMarketNbr);
            return cb_getMarketNbr;
        }

        /// <summary>
        /// Returns the peer's MarketNbr to Java as a plain int.
        /// </summary>
        static int n_GetMarketNbr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MarketNbr;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setMarketNbr(int).
        /// </summary>
        static Delegate cb_setMarketNbr_I;
#pragma warning disable 0169
        static Delegate GetSetMarketNbr_IHandler()
        {
            if (cb_setMarketNbr_I is null)
                cb_setMarketNbr_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetMarketNbr_I);
            return cb_setMarketNbr_I;
        }

        /// <summary>
        /// The int argument needs no conversion; it is assigned through the virtual property.
        /// </summary>
        static void n_SetMarketNbr_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MarketNbr = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Int property mapped to getMarketNbr and setMarketNbr, with the same 32-bit range on both
        /// sides.
        /// </summary>
        public unsafe virtual int MarketNbr
        {
            [Register("getMarketNbr", "()I", "GetGetMarketNbrHandler")]
            get
            {
                const string __id = "getMarketNbr.()I";
                // Returns the Java int directly.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }

            [Register("setMarketNbr", "(I)V", "GetSetMarketNbr_IHandler")]
            set
            {
                const string __id = "setMarketNbr.(I)V";
                // The value is passed by value in one stack slot; nothing needs freeing
                // afterwards.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for getPayType.
        /// </summary>
        static Delegate cb_getPayType;
#pragma warning disable 0169
        static Delegate GetGetPayTypeHandler()
        {
            if (cb_getPayType is null)
                cb_getPayType = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetPayType);
            return cb_getPayType;
        }

        /// <summary>
        /// Returns PayType to Java as a new string reference, or null.
        /// </summary>
        static IntPtr n_GetPayType(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.PayType);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setPayType(String).
        /// </summary>
        static Delegate cb_setPayType_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetPayType_Ljava_lang_String_Handler()
        {
            if (cb_setPayType_Ljava_lang_String_ is null)
                cb_setPayType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetPayType_Ljava_lang_String_);
            return cb_setPayType_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the caller-owned String argument and assigns it through the virtual property.
        /// </summary>
        static void n_SetPayType_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.PayType = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getPayType and setPayType, stored only in the Java object.
        /// </summary>
        public unsafe virtual string PayType
        {
            [Register("getPayType", "()Ljava/lang/String;", "GetGetPayTypeHandler")]
            get
            {
                const string __id = "getPayType.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text; null stays null.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setPayType", "(Ljava/lang/String;)V", "GetSetPayType_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setPayType.(Ljava/lang/String;)V";
                // NewString gives the local reference that the finally block releases.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Releases the argument reference even when setPayType throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getProfileId, which returns a java.util.UUID object rather than a
        /// string.
        /// </summary>
        static Delegate cb_getProfileId;
#pragma warning disable 0169
        static Delegate GetGetProfileIdHandler()
        {
            if (cb_getProfileId is null)
                cb_getProfileId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetProfileId);
            return cb_getProfileId;
        }

        /// <summary>
        /// Java-to-managed path for getProfileId.
        /// </summary>
        static IntPtr n_GetProfileId(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the UUID's Java object, or a
            // zero handle for null, which Java reads as null.
            return JNIEnv.ToLocalJniHandle(__this.ProfileId);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for the UUID overload of setProfileId; the field name carries
        /// Ljava_util_UUID_ so it is kept apart from the String overload's field further down.
        /// </summary>
        static Delegate cb_setProfileId_Ljava_util_UUID_;
#pragma warning disable 0169
        static Delegate GetSetProfileId_Ljava_util_UUID_Handler()
        {
            if (cb_setProfileId_Ljava_util_UUID_ is null)
                cb_setProfileId_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetProfileId_Ljava_util_UUID_);
            return cb_setProfileId_Ljava_util_UUID_;
        }

        /// <summary>
        /// Java-to-managed path for setProfileId(UUID).
        /// </summary>
        static void n_SetProfileId_Ljava_util_UUID_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the caller-owned UUID reference as a Java.Util.UUID peer without taking
            // ownership of it.
            var p0 = global::Java.Lang.Object.GetObject<Java.Util.UUID>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ProfileId = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// UUID property mapped to getProfileId and setProfileId(UUID). Its setter shares the Java
        /// name setProfileId with the SetProfileId(string) method below; the two are told apart
        /// only by their JNI signatures.
        /// </summary>
        public unsafe virtual global::Java.Util.UUID ProfileId
        {
            [Register("getProfileId", "()Ljava/util/UUID;", "GetGetProfileIdHandler")]
            get
            {
                const string __id = "getProfileId.()Ljava/util/UUID;";
                // Returns a local reference to a java.util.UUID, or null.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // GetObject turns the local reference into a managed UUID peer and, through
                // TransferLocalRef, takes it over and releases it; a Java null gives null.
                return global::Java.Lang.Object.GetObject<Java.Util.UUID>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setProfileId", "(Ljava/util/UUID;)V", "GetSetProfileId_Ljava_util_UUID_Handler")]
            set
            {
                // The signature "(Ljava/util/UUID;)V" selects the UUID overload of setProfileId;
                // the String overload uses a different key.
                const string __id = "setProfileId.(Ljava/util/UUID;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the handle the UUID peer already holds, so unlike the string setters no
                // local reference is created here and there is nothing to delete. A null value
                // becomes a zero handle, which Java sees as null.
                __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for getProfileIdString. There is no setter, so only one delegate field
        /// exists for it.
        /// </summary>
        static Delegate cb_getProfileIdString;
#pragma warning disable 0169
        static Delegate GetGetProfileIdStringHandler()
        {
            if (cb_getProfileIdString is null)
                cb_getProfileIdString = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetProfileIdString);
            return cb_getProfileIdString;
        }

        /// <summary>
        /// Returns ProfileIdString to Java as a new string reference, or null.
        /// </summary>
        static IntPtr n_GetProfileIdString(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.ProfileIdString);
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only string from getProfileIdString; how that text relates to ProfileId is decided
        /// by the Java object, not here.
        /// </summary>
        public unsafe virtual string ProfileIdString
        {
            [Register("getProfileIdString", "()Ljava/lang/String;", "GetGetProfileIdStringHandler")]
            get
            {
                const string __id = "getProfileIdString.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        /// <summary>
        /// Cached callback for getRegionNbr.
        /// </summary>
        static Delegate cb_getRegionNbr;
#pragma warning disable 0169
        static Delegate GetGetRegionNbrHandler()
        {
            if (cb_getRegionNbr is null)
                cb_getRegionNbr = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRegionNbr);
            return cb_getRegionNbr;
        }

        /// <summary>
        /// Returns the peer's RegionNbr to Java as a plain int.
        /// </summary>
        static int n_GetRegionNbr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RegionNbr;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setRegionNbr(int).
        /// </summary>
        static Delegate cb_setRegionNbr_I;
#pragma warning disable 0169
        static Delegate GetSetRegionNbr_IHandler()
        {
            if (cb_setRegionNbr_I is null)
                cb_setRegionNbr_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetRegionNbr_I);
            return cb_setRegionNbr_I;
        }

        /// <summary>
        /// Assigns the int argument through the virtual property.
        /// </summary>
        static void n_SetRegionNbr_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RegionNbr = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Int property mapped to getRegionNbr and setRegionNbr.
        /// </summary>
        public unsafe virtual int RegionNbr
        {
            [Register("getRegionNbr", "()I", "GetGetRegionNbrHandler")]
            get
            {
                const string __id = "getRegionNbr.()I";
                // Returns the Java int directly.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }

            [Register("setRegionNbr", "(I)V", "GetSetRegionNbr_IHandler")]
            set
            {
                const string __id = "setRegionNbr.(I)V";
                // One int argument in one stack slot; no reference to free.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for getSiteNbr.
        /// </summary>
        static Delegate cb_getSiteNbr;
#pragma warning disable 0169
        static Delegate GetGetSiteNbrHandler()
        {
            if (cb_getSiteNbr is null)
                cb_getSiteNbr = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetSiteNbr);
            return cb_getSiteNbr;
        }

        /// <summary>
        /// Returns the peer's SiteNbr to Java as a plain int.
        /// </summary>
        static int n_GetSiteNbr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SiteNbr;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setSiteNbr(int).
        /// </summary>
        static Delegate cb_setSiteNbr_I;
#pragma warning disable 0169
        static Delegate GetSetSiteNbr_IHandler()
        {
            if (cb_setSiteNbr_I is null)
                cb_setSiteNbr_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetSiteNbr_I);
            return cb_setSiteNbr_I;
        }

        /// <summary>
        /// Assigns the int argument through the virtual property.
        /// </summary>
        static void n_SetSiteNbr_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SiteNbr = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Int property mapped to getSiteNbr and setSiteNbr.
        /// </summary>
        public unsafe virtual int SiteNbr
        {
            [Register("getSiteNbr", "()I", "GetGetSiteNbrHandler")]
            get
            {
                const string __id = "getSiteNbr.()I";
                // Returns the Java int directly.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }

            [Register("setSiteNbr", "(I)V", "GetSetSiteNbr_IHandler")]
            set
            {
                const string __id = "setSiteNbr.(I)V";
                // One int argument in one stack slot; no reference to free.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for getStateCode.
        /// </summary>
        static Delegate cb_getStateCode;
#pragma warning disable 0169
        static Delegate GetGetStateCodeHandler()
        {
            if (cb_getStateCode is null)
                cb_getStateCode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetStateCode);
            return cb_getStateCode;
        }

        /// <summary>
        /// Returns StateCode to Java as a new string reference, or null.
        /// </summary>
        static IntPtr n_GetStateCode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.StateCode);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setStateCode(String).
        /// </summary>
        static Delegate cb_setStateCode_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetStateCode_Ljava_lang_String_Handler()
        {
            if (cb_setStateCode_Ljava_lang_String_ is null)
                cb_setStateCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetStateCode_Ljava_lang_String_);
            return cb_setStateCode_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the caller-owned String argument and assigns it through the virtual property.
        /// </summary>
        static void n_SetStateCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.StateCode = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getStateCode and setStateCode.
        /// </summary>
        public unsafe virtual string StateCode
        {
            [Register("getStateCode", "()Ljava/lang/String;", "GetGetStateCodeHandler")]
            get
            {
                const string __id = "getStateCode.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setStateCode", "(Ljava/lang/String;)V", "GetSetStateCode_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setStateCode.(Ljava/lang/String;)V";
                // Local reference for the argument, released in the finally block.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Frees the argument reference whether or not setStateCode throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getStorePrimaryJobCode.
        /// </summary>
        static Delegate cb_getStorePrimaryJobCode;
#pragma warning disable 0169
        static Delegate GetGetStorePrimaryJobCodeHandler()
        {
            if (cb_getStorePrimaryJobCode is null)
                cb_getStorePrimaryJobCode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetStorePrimaryJobCode);
            return cb_getStorePrimaryJobCode;
        }

        /// <summary>
        /// Returns StorePrimaryJobCode to Java as a new string reference, or null.
        /// </summary>
        static IntPtr n_GetStorePrimaryJobCode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.StorePrimaryJobCode);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setStorePrimaryJobCode(String).
        /// </summary>
        static Delegate cb_setStorePrimaryJobCode_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetStorePrimaryJobCode_Ljava_lang_String_Handler()
        {
            if (cb_setStorePrimaryJobCode_Ljava_lang_String_ is null)
                cb_setStorePrimaryJobCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetStorePrimaryJobCode_Ljava_lang_String_);
            return cb_setStorePrimaryJobCode_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the caller-owned String argument and assigns it through the virtual property.
        /// </summary>
        static void n_SetStorePrimaryJobCode_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.StorePrimaryJobCode = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getStorePrimaryJobCode and setStorePrimaryJobCode.
        /// </summary>
        public unsafe virtual string StorePrimaryJobCode
        {
            [Register("getStorePrimaryJobCode", "()Ljava/lang/String;", "GetGetStorePrimaryJobCodeHandler")]
            get
            {
                const string __id = "getStorePrimaryJobCode.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setStorePrimaryJobCode", "(Ljava/lang/String;)V", "GetSetStorePrimaryJobCode_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setStorePrimaryJobCode.(Ljava/lang/String;)V";
                // Local reference for the argument, released in the finally block.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Frees the argument reference whether or not the Java call throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getTags, whose Java result is a java.util.ArrayList.
        /// </summary>
        static Delegate cb_getTags;
#pragma warning disable 0169
        static Delegate GetGetTagsHandler()
        {
            if (cb_getTags is null)
                cb_getTags = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetTags);
            return cb_getTags;
        }

        /// <summary>
        /// Java-to-managed path for getTags.
        /// </summary>
        static IntPtr n_GetTags(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed list into a local reference that Java receives as its return
            // value; a null list becomes a Java null.
            return JavaList<string>.ToLocalJniHandle(__this.Tags);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setTags; the suffix records that the Java parameter type is
        /// java.util.ArrayList.
        /// </summary>
        static Delegate cb_setTags_Ljava_util_ArrayList_;
#pragma warning disable 0169
        static Delegate GetSetTags_Ljava_util_ArrayList_Handler()
        {
            if (cb_setTags_Ljava_util_ArrayList_ is null)
                cb_setTags_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetTags_Ljava_util_ArrayList_);
            return cb_setTags_Ljava_util_ArrayList_;
        }

        /// <summary>
        /// Java-to-managed path for setTags.
        /// </summary>
        static void n_SetTags_Ljava_util_ArrayList_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Exposes the caller's Java list as an IList<string> without taking ownership of the
            // reference, then hands it to the virtual property.
            global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Tags = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// List of strings mapped to getTags and setTags. The JNI signatures name
        /// java.util.ArrayList, while the managed side sees IList&lt;string&gt;; JavaList does the
        /// conversion both ways.
        /// </summary>
        public unsafe virtual global::System.Collections.Generic.IList<string> Tags
        {
            [Register("getTags", "()Ljava/util/ArrayList;", "GetGetTagsHandler")]
            get
            {
                const string __id = "getTags.()Ljava/util/ArrayList;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // FromJniHandle wraps the returned ArrayList as a JavaList<string> and takes over
                // the local reference; a Java null gives null. Changes through the returned list
                // act on that Java list.
                return JavaList<string>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setTags", "(Ljava/util/ArrayList;)V", "GetSetTags_Ljava_util_ArrayList_Handler")]
            set
            {
                const string __id = "setTags.(Ljava/util/ArrayList;)V";
                // ToLocalJniHandle gives a local reference to a Java list for value, or a zero
                // handle for null; that reference is released in the finally block below.
                IntPtr native_value = global::Android.Runtime.JavaList<string>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Deletes the list reference even if setTags throws, as with the string
                    // setters.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getUserId.
        /// </summary>
        static Delegate cb_getUserId;
#pragma warning disable 0169
        static Delegate GetGetUserIdHandler()
        {
            if (cb_getUserId is null)
                cb_getUserId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetUserId);
            return cb_getUserId;
        }

        /// <summary>
        /// Returns UserId to Java as a new string reference, or null.
        /// </summary>
        static IntPtr n_GetUserId(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.UserId);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setUserId(String).
        /// </summary>
        static Delegate cb_setUserId_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetUserId_Ljava_lang_String_Handler()
        {
            if (cb_setUserId_Ljava_lang_String_ is null)
                cb_setUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetUserId_Ljava_lang_String_);
            return cb_setUserId_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the caller-owned String argument and assigns it through the virtual property.
        /// </summary>
        static void n_SetUserId_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UserId = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// String property mapped to getUserId and setUserId.
        /// </summary>
        public unsafe virtual string UserId
        {
            [Register("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
            get
            {
                const string __id = "getUserId.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Deletes the returned local reference after reading its text.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setUserId", "(Ljava/lang/String;)V", "GetSetUserId_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setUserId.(Ljava/lang/String;)V";
                // Local reference for the argument, released in the finally block.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Frees the argument reference whether or not setUserId throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Cached callback for getWinNbr; Func&lt;IntPtr, IntPtr, long&gt; matches "()J", where J
        /// is the JNI code for a 64-bit long.
        /// </summary>
        static Delegate cb_getWinNbr;
#pragma warning disable 0169
        static Delegate GetGetWinNbrHandler()
        {
            if (cb_getWinNbr is null)
                cb_getWinNbr = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetWinNbr);
            return cb_getWinNbr;
        }

        /// <summary>
        /// Returns the peer's WinNbr to Java as a plain long.
        /// </summary>
        static long n_GetWinNbr(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.WinNbr;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached callback for setWinNbr(long); the _J suffix marks the long parameter.
        /// </summary>
        static Delegate cb_setWinNbr_J;
#pragma warning disable 0169
        static Delegate GetSetWinNbr_JHandler()
        {
            if (cb_setWinNbr_J is null)
                cb_setWinNbr_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>)n_SetWinNbr_J);
            return cb_setWinNbr_J;
        }

        /// <summary>
        /// p0 arrives as a full 64-bit value with nothing to release.
        /// </summary>
        static void n_SetWinNbr_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.WinNbr = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Long property mapped to getWinNbr and setWinNbr. Java long and C# long are both 64 bits,
        /// so a value such as 5000000000, beyond the int range of the other numeric properties,
        /// passes unchanged.
        /// </summary>
        public unsafe virtual long WinNbr
        {
            [Register("getWinNbr", "()J", "GetGetWinNbrHandler")]
            get
            {
                const string __id = "getWinNbr.()J";
                // InvokeVirtualInt64Method returns the Java long directly.
                return _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
            }

            [Register("setWinNbr", "(J)V", "GetSetWinNbr_JHandler")]
            set
            {
                const string __id = "setWinNbr.(J)V";
                // One long argument in one stack slot; no reference to free.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        /// <summary>
        /// Cached callback for addTag(String), a method rather than a property accessor.
        /// </summary>
        static Delegate cb_addTag_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetAddTag_Ljava_lang_String_Handler()
        {
            if (cb_addTag_Ljava_lang_String_ is null)
                cb_addTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AddTag_Ljava_lang_String_);
            return cb_addTag_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for addTag: reads the caller-owned String argument and calls the
        /// virtual AddTag, so a managed override runs.
        /// </summary>
        static void n_AddTag_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddTag(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes one string to the Java addTag method. Its effect on the list read through Tags is
        /// decided by the Java object; this method only forwards the call.
        /// </summary>
        [Register("addTag", "(Ljava/lang/String;)V", "GetAddTag_Ljava_lang_String_Handler")]
        public unsafe virtual void AddTag(string p0)
        {
            const string __id = "addTag.(Ljava/lang/String;)V";
            // A null p0 becomes a zero handle, which Java receives as null.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Frees the argument reference whether or not addTag throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Cached callback for the String overload of setProfileId, separate from the UUID
        /// overload's field even though both map to the Java name setProfileId.
        /// </summary>
        static Delegate cb_setProfileId_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetProfileId_Ljava_lang_String_Handler()
        {
            if (cb_setProfileId_Ljava_lang_String_ is null)
                cb_setProfileId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetProfileId_Ljava_lang_String_);
            return cb_setProfileId_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for setProfileId(String): reads the caller-owned argument and calls
        /// the virtual SetProfileId.
        /// </summary>
        static void n_SetProfileId_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoProfile>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetProfileId(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sets the profile ID from text through the String overload of setProfileId. The key
        /// "setProfileId.(Ljava/lang/String;)V" differs from the UUID setter's key only in the
        /// parameter type, which is how _members tells the two overloads apart.
        /// </summary>
        [Register("setProfileId", "(Ljava/lang/String;)V", "GetSetProfileId_Ljava_lang_String_Handler")]
        public unsafe virtual void SetProfileId(string p0)
        {
            const string __id = "setProfileId.(Ljava/lang/String;)V";
            // Local reference for the argument, released in the finally block.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Frees the argument reference whether or not the Java call throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Shared member table for the whole class, built from the JNI class name and the managed
        /// type. Each property, method and constructor above passes its name.signature key here,
        /// and the table looks up the Java class and method IDs and reuses them. Being static, it
        /// is initialised before any member of the class first uses it.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/jalvavia/platform/mobile/push/sumosdk/model/SumoProfile", typeof(SumoProfile));
    }
}
