/*
 * Exposes a Java options class and its nested builder to C#, and lets Java calls reach C#
 * overrides of them. Each managed getter or builder method looks up its Java method by a
 * name-and-signature key in the class's shared peer-member table, invokes it through JNI, and
 * converts the result into a .NET string, number or wrapper, releasing any temporary local
 * references. In the other direction, each lazily cached static delegate is handed to the runtime
 * when a managed subclass is registered, so a Java call lands in an n_ method. That method finds
 * the managed peer and forwards to the virtual member. Builder setters each return a builder and
 * Build returns an options object, while ReadProperties is a static call that asks Java for an
 * options object given an Android Context.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/SumoOptions", DoNotGenerateAcw=true)]
	public class SumoOptions : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle that _members resolved for the Java options class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Handing back this class's own member table makes the base Java object resolve method IDs
		/// against the options class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and managed type this
		/// binding declares. The runtime compares them with the instance's actual type to tell a
		/// plain wrapper from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// This is the managed type registered in _members, which is this options type itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an already existing Java options object without creating a
		/// new one; transfer says whether the wrapper takes over javaReference or leaves it with
		/// the caller.
		/// </summary>
		protected SumoOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for Java's getAppKey callback. It stays null until its handler is first
		/// requested, and after that the same instance is reused.
		/// </summary>
		static Delegate cb_getAppKey;
#pragma warning disable 0169
		/// <summary>
		/// This handler is named in the Register attribute on AppKey. The runtime calls it when it
		/// registers native methods for a managed subclass, so that a Java call to getAppKey is
		/// routed to n_GetAppKey.
		/// </summary>
		static Delegate GetGetAppKeyHandler ()
		{
			// The first request builds the JNI-callable delegate and later requests return the
			// cached one; CreateDelegate wraps n_GetAppKey so it can be called across JNI.
			if (cb_getAppKey == null)
				cb_getAppKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppKey);
			return cb_getAppKey;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the calling thread's JNI environment and native__this
		/// is the Java object the call was made on.
		/// </summary>
		static IntPtr n_GetAppKey (IntPtr jnienv, IntPtr native__this)
		{
			// The call uses DoNotTransfer because native__this belongs to the Java caller's frame.
			// The wrapper found or created here must not delete that reference.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// AppKey is virtual, so a subclass override supplies the value. The .NET string is
			// copied into a new Java string local reference that goes back to Java as the return
			// value.
			return JNIEnv.NewString (__this.AppKey);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getAppSecret callback, created lazily in the same way as the
		/// getAppKey one.
		/// </summary>
		static Delegate cb_getAppSecret;
#pragma warning disable 0169
		static Delegate GetGetAppSecretHandler ()
		{
			if (cb_getAppSecret == null)
				cb_getAppSecret = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppSecret);
			return cb_getAppSecret;
		}

		/// <summary>
		/// Java-to-managed bridge for getAppSecret. It finds the peer without taking ownership and
		/// returns a new Java string built from the managed AppSecret.
		/// </summary>
		static IntPtr n_GetAppSecret (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AppSecret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getAppToken callback.
		/// </summary>
		static Delegate cb_getAppToken;
#pragma warning disable 0169
		static Delegate GetGetAppTokenHandler ()
		{
			if (cb_getAppToken == null)
				cb_getAppToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppToken);
			return cb_getAppToken;
		}

		/// <summary>
		/// Java-to-managed bridge for getAppToken. A managed override of AppToken is what runs
		/// here.
		/// </summary>
		static IntPtr n_GetAppToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AppToken);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getBaseUrl callback.
		/// </summary>
		static Delegate cb_getBaseUrl;
#pragma warning disable 0169
		static Delegate GetGetBaseUrlHandler ()
		{
			if (cb_getBaseUrl == null)
				cb_getBaseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBaseUrl);
			return cb_getBaseUrl;
		}

		/// <summary>
		/// Java-to-managed bridge for getBaseUrl, converting the managed string into a new Java
		/// string reference.
		/// </summary>
		static IntPtr n_GetBaseUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BaseUrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for getDeviceRegistrationFrequency. Its delegate type returns int rather
		/// than IntPtr because the Java method returns a primitive.
		/// </summary>
		static Delegate cb_getDeviceRegistrationFrequency;
#pragma warning disable 0169
		static Delegate GetGetDeviceRegistrationFrequencyHandler ()
		{
			if (cb_getDeviceRegistrationFrequency == null)
				cb_getDeviceRegistrationFrequency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceRegistrationFrequency);
			return cb_getDeviceRegistrationFrequency;
		}

		/// <summary>
		/// Bridge for getDeviceRegistrationFrequency. A Java int maps directly to a C# int, so no
		/// JNI reference is created for the result.
		/// </summary>
		static int n_GetDeviceRegistrationFrequency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed value goes back unchanged. For example, an override returning 24 gives
			// Java exactly 24.
			return __this.DeviceRegistrationFrequency;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getEnv callback, whose result is a Java object reference.
		/// </summary>
		static Delegate cb_getEnv;
#pragma warning disable 0169
		static Delegate GetGetEnvHandler ()
		{
			if (cb_getEnv == null)
				cb_getEnv = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEnv);
			return cb_getEnv;
		}

		/// <summary>
		/// Bridge for getEnv, which returns a wrapped Java object rather than a string.
		/// </summary>
		static IntPtr n_GetEnv (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the Java object behind the
			// managed wrapper; a null Env becomes a Java null.
			return JNIEnv.ToLocalJniHandle (__this.Env);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getGcmSenderId callback.
		/// </summary>
		static Delegate cb_getGcmSenderId;
#pragma warning disable 0169
		static Delegate GetGetGcmSenderIdHandler ()
		{
			if (cb_getGcmSenderId == null)
				cb_getGcmSenderId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGcmSenderId);
			return cb_getGcmSenderId;
		}

		/// <summary>
		/// Bridge for getGcmSenderId, which copies the managed string into a new Java string.
		/// </summary>
		static IntPtr n_GetGcmSenderId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GcmSenderId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getHash callback.
		/// </summary>
		static Delegate cb_getHash;
#pragma warning disable 0169
		static Delegate GetGetHashHandler ()
		{
			if (cb_getHash == null)
				cb_getHash = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHash);
			return cb_getHash;
		}

		/// <summary>
		/// Bridge for getHash; the managed Hash property value is returned to Java as a new string
		/// reference.
		/// </summary>
		static IntPtr n_GetHash (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Hash);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getLogLevel callback.
		/// </summary>
		static Delegate cb_getLogLevel;
#pragma warning disable 0169
		static Delegate GetGetLogLevelHandler ()
		{
			if (cb_getLogLevel == null)
				cb_getLogLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLogLevel);
			return cb_getLogLevel;
		}

		/// <summary>
		/// Bridge for getLogLevel. It works like the getEnv bridge, returning a local reference to
		/// the Java object behind the managed log-level wrapper.
		/// </summary>
		static IntPtr n_GetLogLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LogLevel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getMqttBroker callback.
		/// </summary>
		static Delegate cb_getMqttBroker;
#pragma warning disable 0169
		static Delegate GetGetMqttBrokerHandler ()
		{
			if (cb_getMqttBroker == null)
				cb_getMqttBroker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMqttBroker);
			return cb_getMqttBroker;
		}

		/// <summary>
		/// Bridge for getMqttBroker, which converts the managed string into a Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetMqttBroker (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MqttBroker);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for forceMqtt. It returns bool because the Java method returns a
		/// boolean.
		/// </summary>
		static Delegate cb_forceMqtt;
#pragma warning disable 0169
		static Delegate GetForceMqttHandler ()
		{
			if (cb_forceMqtt == null)
				cb_forceMqtt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ForceMqtt);
			return cb_forceMqtt;
		}

		/// <summary>
		/// Bridge for forceMqtt. Here the managed side is a method rather than a property, so
		/// ForceMqtt() is called and its bool goes back directly.
		/// </summary>
		static bool n_ForceMqtt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForceMqtt ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getAppKey' and count(parameter)=0]"
		public unsafe virtual string AppKey {
			// The attribute ties this getter to the Java method name, its JNI signature and the
			// handler that supplies the callback delegate. The signature ()Ljava/lang/String;
			// means no arguments and a String result.
			[global::Android.Runtime.Register ("getAppKey", "()Ljava/lang/String;", "GetGetAppKeyHandler")]
			get {
				// The key "name.signature" is what _members uses to resolve and cache the JNI
				// method ID. It must match the Java method exactly, or the lookup fails when the
				// property is first read.
				const string __id = "getAppKey.()Ljava/lang/String;";
				// No argument references are created, so the finally block has nothing to release.
				try {
					// For a plain wrapper this is a normal virtual Java call. For a managed
					// subclass the call goes non-virtually to the options class's own Java method,
					// so base.AppKey inside an override does not re-enter that override through
					// Java.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString delete the returned local reference after
					// copying the characters, so repeated reads do not build up local references.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getAppSecret' and count(parameter)=0]"
		public unsafe virtual string AppSecret {
			// Maps AppSecret to Java's getAppSecret and names the handler used when a subclass
			// overrides it.
			[global::Android.Runtime.Register ("getAppSecret", "()Ljava/lang/String;", "GetGetAppSecretHandler")]
			get {
				// Lookup key for getAppSecret; it must stay identical to the Java signature.
				const string __id = "getAppSecret.()Ljava/lang/String;";
				try {
					// Same dispatch rule as AppKey: virtual for a plain wrapper, non-virtual to
					// the declared Java method for a managed subclass.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getAppToken' and count(parameter)=0]"
		public unsafe virtual string AppToken {
			// Maps AppToken to Java's getAppToken and its callback handler.
			[global::Android.Runtime.Register ("getAppToken", "()Ljava/lang/String;", "GetGetAppTokenHandler")]
			get {
				const string __id = "getAppToken.()Ljava/lang/String;";
				try {
					// Invokes getAppToken with no arguments, and the string conversion on the next
					// line releases the returned local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getBaseUrl' and count(parameter)=0]"
		public unsafe virtual string BaseUrl {
			// Maps BaseUrl to Java's getBaseUrl and its callback handler.
			[global::Android.Runtime.Register ("getBaseUrl", "()Ljava/lang/String;", "GetGetBaseUrlHandler")]
			get {
				const string __id = "getBaseUrl.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The Java string is copied into a .NET string and its local reference is
					// deleted.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getDeviceRegistrationFrequency' and count(parameter)=0]"
		public unsafe virtual int DeviceRegistrationFrequency {
			[global::Android.Runtime.Register ("getDeviceRegistrationFrequency", "()I", "GetGetDeviceRegistrationFrequencyHandler")]
			get {
				const string __id = "getDeviceRegistrationFrequency.()I";
				try {
					// InvokeVirtualInt32Method returns the value itself, so there is no reference
					// to convert or free.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='forceMqtt' and count(parameter)=0]"
		[global::Android.Runtime.Register ("forceMqtt", "()Z", "GetForceMqttHandler")]
		public unsafe virtual bool ForceMqtt ()
		{
			// The signature ()Z declares a boolean result.
			const string __id = "forceMqtt.()Z";
			try {
				// A Java boolean comes back as a C# bool, with no reference handling needed.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getEnv' and count(parameter)=0]"
		public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoEnvironments Env {
			// The return type in the signature must name the Java environments class exactly as it
			// appears on the Java side.
			[global::Android.Runtime.Register ("getEnv", "()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoEnvironments;", "GetGetEnvHandler")]
			get {
				const string __id = "getEnv.()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoEnvironments;";
				try {
					// Returns a local reference to the Java environments object, or a null
					// reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject reuses a wrapper already registered for that Java object or
					// creates one. With TransferLocalRef it takes over the local reference, so the
					// caller does not delete it.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoEnvironments> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getGcmSenderId' and count(parameter)=0]"
		public unsafe virtual string GcmSenderId {
			// Maps GcmSenderId to Java's getGcmSenderId and its callback handler.
			[global::Android.Runtime.Register ("getGcmSenderId", "()Ljava/lang/String;", "GetGetGcmSenderIdHandler")]
			get {
				const string __id = "getGcmSenderId.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the returned Java string and releases its local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getHash' and count(parameter)=0]"
		public unsafe virtual string Hash {
			// Maps Hash to Java's getHash and its callback handler.
			[global::Android.Runtime.Register ("getHash", "()Ljava/lang/String;", "GetGetHashHandler")]
			get {
				const string __id = "getHash.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the returned Java string and releases its local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getLogLevel' and count(parameter)=0]"
		public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel LogLevel {
			// Maps LogLevel to Java's getLogLevel, whose result is a Java object rather than a
			// string.
			[global::Android.Runtime.Register ("getLogLevel", "()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;", "GetGetLogLevelHandler")]
			get {
				const string __id = "getLogLevel.()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned log-level object in the same way as Env, taking over the
					// local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='getMqttBroker' and count(parameter)=0]"
		public unsafe virtual string MqttBroker {
			// Maps MqttBroker to Java's getMqttBroker and its callback handler.
			[global::Android.Runtime.Register ("getMqttBroker", "()Ljava/lang/String;", "GetGetMqttBrokerHandler")]
			get {
				const string __id = "getMqttBroker.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the returned Java string and releases its local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions']/method[@name='readProperties' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("readProperties", "(Landroid/content/Context;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;", "")]
		public unsafe static global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions ReadProperties (global::Android.Content.Context p0)
		{
			// The Register attribute gives this method an empty handler name because a static
			// method cannot be overridden, so Java never calls back into C# for it.
			const string __id = "readProperties.(Landroid/content/Context;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;";
			try {
				// Space for the single argument is stack-allocated and is released when the method
				// returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is passed as a Java null. Otherwise the Context wrapper's handle
				// is lent for the call and is not deleted here, because the wrapper still owns it.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StaticMethods calls the Java method on the class itself, with no instance.
				var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
				// The returned options object is wrapped, or an existing wrapper is reused, and
				// the wrapper takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Peer-member table that maps the JNI class name to this managed type and caches method
		/// IDs by their __id keys. It is a static field initializer, so it is set up at type
		/// initialization before any member above can use it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/SumoOptions", typeof (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']"
		[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Returns the builder's own JNI class handle, which is separate from the outer options
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inside Builder, _members names the builder's own table, which hides the outer
			/// class's field of the same name, so every lookup here resolves against the nested
			/// Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the builder's Java class for the same wrapper-or-subclass check the outer
			/// class makes.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The runtime uses this to wrap an existing Java builder without creating one.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached delegate for Java's appKey(String) callback. Its delegate type takes one
			/// extra IntPtr for the string argument.
			/// </summary>
			static Delegate cb_appKey_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on AppKey(string); the runtime requests it when
			/// registering a managed subclass of Builder.
			/// </summary>
			static Delegate GetAppKey_Ljava_lang_String_Handler ()
			{
				if (cb_appKey_Ljava_lang_String_ == null)
					cb_appKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppKey_Ljava_lang_String_);
				return cb_appKey_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for appKey(String), where native_p0 is the Java string
			/// argument.
			/// </summary>
			static IntPtr n_AppKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument reference belongs to the Java caller, so it is read with
				// DoNotTransfer and left undeleted; a Java null arrives as a null string.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The builder returned by the managed AppKey goes back to Java as a new local
				// reference, and a null result becomes a Java null.
				return JNIEnv.ToLocalJniHandle (__this.AppKey (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the appSecret(String) callback.
			/// </summary>
			static Delegate cb_appSecret_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAppSecret_Ljava_lang_String_Handler ()
			{
				if (cb_appSecret_Ljava_lang_String_ == null)
					cb_appSecret_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppSecret_Ljava_lang_String_);
				return cb_appSecret_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for appSecret(String): it copies the Java argument into a .NET string, calls
			/// the managed setter and returns its builder to Java.
			/// </summary>
			static IntPtr n_AppSecret_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AppSecret (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the appToken(String) callback.
			/// </summary>
			static Delegate cb_appToken_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAppToken_Ljava_lang_String_Handler ()
			{
				if (cb_appToken_Ljava_lang_String_ == null)
					cb_appToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppToken_Ljava_lang_String_);
				return cb_appToken_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for appToken(String), following the same argument and return handling as
			/// appKey.
			/// </summary>
			static IntPtr n_AppToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AppToken (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the build callback, which takes no arguments.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Bridge for build. A managed override of Build decides which options object Java
			/// receives.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The options wrapper from Build is turned into a local reference for Java.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static Delegate cb_deviceRegistrationFrequency_I;
#pragma warning disable 0169
			static Delegate GetDeviceRegistrationFrequency_IHandler ()
			{
				if (cb_deviceRegistrationFrequency_I == null)
					cb_deviceRegistrationFrequency_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DeviceRegistrationFrequency_I);
				return cb_deviceRegistrationFrequency_I;
			}

			/// <summary>
			/// The int argument arrives by value, so unlike the string setters there is nothing to
			/// convert.
			/// </summary>
			static IntPtr n_DeviceRegistrationFrequency_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// For example, a Java call with 12 reaches the managed setter as 12, and the
				// builder it returns goes back as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.DeviceRegistrationFrequency (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for environment(SumoEnvironments), whose argument is a Java object.
			/// </summary>
			static Delegate cb_environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_;
#pragma warning disable 0169
			static Delegate GetEnvironment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_Handler ()
			{
				if (cb_environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_ == null)
					cb_environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_);
				return cb_environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_;
			}

			/// <summary>
			/// Bridge for environment: native_p0 refers to the Java environments object passed in.
			/// </summary>
			static IntPtr n_Environment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The argument is wrapped with DoNotTransfer because Java still owns it; a null
				// reference yields a null wrapper.
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoEnvironments p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoEnvironments> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Environment (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the boolean overload of forceMqtt. The two Java overloads differ
			/// only in their parameter type, so each has its own delegate and handler.
			/// </summary>
			static Delegate cb_forceMqtt_Z;
#pragma warning disable 0169
			static Delegate GetForceMqtt_ZHandler ()
			{
				if (cb_forceMqtt_Z == null)
					cb_forceMqtt_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ForceMqtt_Z);
				return cb_forceMqtt_Z;
			}

			/// <summary>
			/// Bridge for forceMqtt(boolean), where the Java boolean arrives as a C# bool.
			/// </summary>
			static IntPtr n_ForceMqtt_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ForceMqtt (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the String overload of forceMqtt, which is kept apart from the
			/// boolean one by its signature.
			/// </summary>
			static Delegate cb_forceMqtt_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetForceMqtt_Ljava_lang_String_Handler ()
			{
				if (cb_forceMqtt_Ljava_lang_String_ == null)
					cb_forceMqtt_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForceMqtt_Ljava_lang_String_);
				return cb_forceMqtt_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for forceMqtt(String). Its argument is copied to a .NET string and the
			/// managed ForceMqtt(string) overload is called.
			/// </summary>
			static IntPtr n_ForceMqtt_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ForceMqtt (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the gcmSenderId(String) callback.
			/// </summary>
			static Delegate cb_gcmSenderId_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGcmSenderId_Ljava_lang_String_Handler ()
			{
				if (cb_gcmSenderId_Ljava_lang_String_ == null)
					cb_gcmSenderId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GcmSenderId_Ljava_lang_String_);
				return cb_gcmSenderId_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for gcmSenderId(String), with the same borrowed-argument handling as the
			/// other string setters.
			/// </summary>
			static IntPtr n_GcmSenderId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GcmSenderId (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the hash(String) callback.
			/// </summary>
			static Delegate cb_hash_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetHash_Ljava_lang_String_Handler ()
			{
				if (cb_hash_Ljava_lang_String_ == null)
					cb_hash_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Hash_Ljava_lang_String_);
				return cb_hash_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for hash(String); the builder returned by the managed setter goes back to
			/// Java.
			/// </summary>
			static IntPtr n_Hash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Hash (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the logLevel(SumoLogLevel) callback.
			/// </summary>
			static Delegate cb_logLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_;
#pragma warning disable 0169
			static Delegate GetLogLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_Handler ()
			{
				if (cb_logLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_ == null)
					cb_logLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LogLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_);
				return cb_logLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_;
			}

			/// <summary>
			/// Bridge for logLevel, which wraps the borrowed Java log-level argument before calling
			/// the managed setter.
			/// </summary>
			static IntPtr n_LogLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.LogLevel (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the mqttBroker(String) callback.
			/// </summary>
			static Delegate cb_mqttBroker_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetMqttBroker_Ljava_lang_String_Handler ()
			{
				if (cb_mqttBroker_Ljava_lang_String_ == null)
					cb_mqttBroker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_MqttBroker_Ljava_lang_String_);
				return cb_mqttBroker_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridge for mqttBroker(String), following the same pattern as the other string
			/// setters.
			/// </summary>
			static IntPtr n_MqttBroker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.MqttBroker (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/constructor[@name='SumoOptions.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means the Java object already exists and this constructor is
				// only binding a managed peer to it, so returning here avoids creating a second
				// Java builder.
				if (Handle != IntPtr.Zero)
					return;

				// The signature ()V selects the Java builder's no-argument constructor.
				const string __id = "()V";
				try {
					// GetType() is passed so that, for a managed subclass, the object created is
					// of that subclass's Java peer class rather than the plain builder.
					var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// SetHandle takes over the new local reference and ties it to this object.
					// This comes before FinishCreateInstance so that any callback during the Java
					// constructor can find this managed peer.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object allocated above.
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/constructor[@name='SumoOptions.Builder' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe Builder (string p0, string p1, string p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when the handle is already bound, as in the no-argument
				// constructor.
				if (Handle != IntPtr.Zero)
					return;

				// Each of the three strings becomes a Java string local reference, and a null
				// string is passed as a Java null.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
				IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
				const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
				try {
					// The three arguments go in the order p0, p1, p2 to match the three String
					// parameters in the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_p0);
					__args [1] = new JniArgumentValue (native_p1);
					__args [2] = new JniArgumentValue (native_p2);
					// Allocates the Java builder, or the subclass's Java peer, ready for the
					// three-argument constructor.
					var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					// Binds the handle before the Java constructor runs, for the same callback
					// reason as the no-argument constructor.
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// The temporary argument strings are deleted whether construction succeeds or
					// throws; anything the Java constructor stored keeps its own reference.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='appKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("appKey", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetAppKey_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder AppKey (string p0)
			{
				// Lookup key for appKey(String). The return type in the signature is the nested
				// builder, written with the $ form of the nested Java class name.
				const string __id = "appKey.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				// Creates a Java string local reference for the argument, which is freed in the
				// finally block.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The same dispatch rule as the options getters applies, so base.AppKey inside
					// a subclass override does not loop back through Java.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// If Java returns the same builder object, GetObject yields the wrapper
					// already registered for it. Otherwise a new wrapper takes over the returned
					// local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the argument string after the call, including when the call throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='appSecret' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("appSecret", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetAppSecret_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder AppSecret (string p0)
			{
				// Lookup key for appSecret(String), which must match the Java signature exactly.
				const string __id = "appSecret.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls appSecret with the single string argument prepared above.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java string whether or not the call succeeded.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='appToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("appToken", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetAppToken_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder AppToken (string p0)
			{
				// Lookup key for appToken(String).
				const string __id = "appToken.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java string for the token argument.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;", "GetBuildHandler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions Build ()
			{
				// Lookup key for build, whose result is the outer options class rather than a
				// builder.
				const string __id = "build.()Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the options object Java built and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='deviceRegistrationFrequency' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("deviceRegistrationFrequency", "(I)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetDeviceRegistrationFrequency_IHandler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder DeviceRegistrationFrequency (int p0)
			{
				// The signature (I) takes a Java int, so no temporary reference is created and the
				// finally block stays empty.
				const string __id = "deviceRegistrationFrequency.(I)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is stored in the argument slot by value.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='environment' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoEnvironments']]"
			[global::Android.Runtime.Register ("environment", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoEnvironments;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetEnvironment_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoEnvironments_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder Environment (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoEnvironments p0)
			{
				// Lookup key for environment, whose parameter is the Java environments class.
				const string __id = "environment.(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoEnvironments;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null environment is passed as a Java null. Otherwise the wrapper's handle
					// is lent for the call and not deleted, because the wrapper still owns it.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='forceMqtt' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("forceMqtt", "(Z)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetForceMqtt_ZHandler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder ForceMqtt (bool p0)
			{
				// Lookup key for the boolean overload. The Z in the signature is what separates it
				// from the String overload below.
				const string __id = "forceMqtt.(Z)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is stored in the argument slot by value, with no reference to
					// release.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='forceMqtt' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("forceMqtt", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetForceMqtt_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder ForceMqtt (string p0)
			{
				// Lookup key for the String overload of forceMqtt. It shares the Java name with
				// the boolean overload and differs only in parameter type.
				const string __id = "forceMqtt.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				// Creates the Java string argument, which the finally block deletes.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='gcmSenderId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("gcmSenderId", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetGcmSenderId_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder GcmSenderId (string p0)
			{
				// Lookup key for gcmSenderId(String).
				const string __id = "gcmSenderId.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java string for the sender id.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='hash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("hash", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetHash_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder Hash (string p0)
			{
				// Lookup key for hash(String).
				const string __id = "hash.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java string for the hash argument.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='logLevel' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoLogLevel']]"
			[global::Android.Runtime.Register ("logLevel", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetLogLevel_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoLogLevel_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder LogLevel (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoLogLevel p0)
			{
				// Lookup key for logLevel, whose parameter is the Java log-level class.
				const string __id = "logLevel.(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoLogLevel;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Like environment, a null log level is passed as a Java null and the
					// wrapper's handle is only lent.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk']/class[@name='SumoOptions.Builder']/method[@name='mqttBroker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("mqttBroker", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;", "GetMqttBroker_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder MqttBroker (string p0)
			{
				// Lookup key for mqttBroker(String).
				const string __id = "mqttBroker.(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder;";
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary Java string for the broker argument.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// The builder's own peer-member table, keyed by the nested Java class name; it caches
			/// the builder's constructor and method IDs separately from the outer class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/SumoOptions$Builder", typeof (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions.Builder));
		}
	}
}
