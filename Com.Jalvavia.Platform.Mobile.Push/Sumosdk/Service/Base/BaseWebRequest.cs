/*
 * Lets managed code drive the Java class BaseWebRequest and its nested Builder through JNI, and
 * lets Java call back into managed overrides. Each instance wrapper looks up its JNI method ID on
 * first use. It then turns managed arguments into JNI references, calls Java, wraps any returned
 * reference as a managed peer and frees its temporary references. Virtual members name a handler
 * in their Register attribute; the runtime uses that handler to give Java a delegate that unpacks
 * the arguments and calls the managed virtual member, so a C# subclass can replace Java behaviour.
 * Static factories and Builder setters return Java objects wrapped by GetObject, and the per-class
 * _members table supplies the class reference and threshold type that every dispatch decision
 * reads.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base {
	/// <summary>
	/// Binds this managed type to the Java class of that JNI name. DoNotGenerateAcw=true means no
	/// Java wrapper class is produced for this type itself, because the Java class it binds to is
	/// used as is.
	/// </summary>
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest", DoNotGenerateAcw=true)]
	public class BaseWebRequest : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI method ID for getConnection, shared by all instances and zero until the first
		/// property read looks it up.
		/// </summary>
		static IntPtr Connection_jqhandle;
		/// <summary>
		/// Each read calls Java again and returns a fresh wrapper for the connection object Java
		/// hands back. The result is not cached on the managed side.
		/// </summary>
		public virtual unsafe global::Javax.Net.Ssl.HttpsURLConnection Connection {
			[Register ("getConnection", "()Ljavax/net/ssl/HttpsURLConnection;", "GetGetConnectionHandler")]
			get {
				// Method IDs stay valid as long as the class stays loaded, so the lookup is done
				// once. Later reads skip straight to the call.
				if (Connection_jqhandle == IntPtr.Zero)
					Connection_jqhandle = JNIEnv.GetMethodID (class_ref, "getConnection", "()Ljavax/net/ssl/HttpsURLConnection;");
				try {

					// A plain instance of this type makes a virtual Java call, so Java-side
					// subclasses still dispatch normally. For a managed subclass, GetType() is
					// that subclass and not ThresholdType, so the Java base implementation is
					// called nonvirtually. A virtual call there would reach the subclass's Java
					// wrapper, which calls the managed override; if that override calls base, the
					// cycle would repeat without end.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.HttpsURLConnection> (JNIEnv.CallObjectMethod  (Handle, Connection_jqhandle), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.HttpsURLConnection> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, Connection_jqhandle), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the callback delegate for getConnection in a static field. This keeps it reachable
		/// for as long as Java holds the native function pointer made from it.
		/// </summary>
		static Delegate cb_getConnection;
#pragma warning disable 0169
		static Delegate GetGetConnectionHandler ()
		{
			// The delegate is built on first request and reused afterwards.
			// JNINativeWrapper.CreateDelegate adds the exception handling the runtime needs at the
			// native boundary.
			if (cb_getConnection == null)
				cb_getConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnection);
			return cb_getConnection;
		}

		/// <summary>
		/// Entry point Java calls when getConnection is invoked on the Java wrapper of a managed
		/// subclass. jnienv and native__this belong to the calling Java frame.
		/// </summary>
		static IntPtr n_GetConnection (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the Java frame. GetObject only
			// finds or makes the managed peer for it and never deletes the reference.
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The property is virtual, so a managed override runs here. ToLocalJniHandle makes a
			// new local reference for the return value, and the Java frame releases that reference
			// when the native call returns.
			return JNIEnv.ToLocalJniHandle ( __this.Connection);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for addHeader with the (String, String) signature.
		/// </summary>
		static IntPtr AddHeader_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='addHeader' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addHeader", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddHeader_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddHeader (string p0, string p1)
		{
			// Looked up against class_ref, so the ID always names the Java base class method,
			// whichever managed subclass is calling.
			if (AddHeader_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				AddHeader_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addHeader", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each NewString makes a Java string holding a copy of the managed text, as a local
			// reference. Both are created before the try, so the finally block can release them
			// whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The two-slot array lives on the stack for this call only. The slots follow the
				// JNI signature order: the first string goes to the first Java parameter, the
				// second string to the second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				// Same dispatch rule as Connection: a virtual call for the exact type, a
				// nonvirtual call to the Java base for managed subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, AddHeader_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, AddHeader_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Local references are limited per native frame. A managed thread that calls this
				// in a loop without returning to Java would keep piling them up unless both are
				// deleted here.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Static delegate cache for the addHeader callback, kept alive for the same reason as
		/// cb_getConnection.
		/// </summary>
		static Delegate cb_addHeader_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AddHeader. The runtime asks for it only when a
		/// managed subclass's Java wrapper needs its native method bound.
		/// </summary>
		static Delegate GetAddHeader_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addHeader_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addHeader_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddHeader_Ljava_lang_String_Ljava_lang_String_);
			return cb_addHeader_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls addHeader on a managed subclass. It turns both Java strings into
		/// managed strings and dispatches to the managed virtual method.
		/// </summary>
		static void n_AddHeader_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java text into a managed string. DoNotTransfer leaves the Java
			// string reference with the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Being virtual, this reaches the subclass override. If that override calls
			// base.AddHeader, the threshold check sends a nonvirtual call to the Java base and
			// does not loop back here.
			__this.AddHeader (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached static method ID for buildDelete. The empty connector in its Register attribute
		/// means no callback handler exists, so subclasses cannot override it from either side.
		/// </summary>
		static IntPtr BuildDelete_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='buildDelete' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("buildDelete", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest BuildDelete (string p0)
		{
			// Static methods need GetStaticMethodID and a call on the class reference rather than
			// on an instance. No Handle or threshold check is involved.
			if (BuildDelete_Ljava_lang_String_ == IntPtr.Zero)
				BuildDelete_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "buildDelete", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
			// The only temporary reference in this call, released in finally once the Java result
			// has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// TransferLocalRef hands the returned local reference to GetObject, which either
				// adopts it into a new wrapper or releases it after finding an existing peer.
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, BuildDelete_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached static method ID for buildGet. It works the same way as BuildDelete but needs its
		/// own field, because JNI method IDs are per name and signature.
		/// </summary>
		static IntPtr BuildGet_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='buildGet' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("buildGet", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest BuildGet (string p0)
		{
			// Static lookup on class_ref, done once per process.
			if (BuildGet_Ljava_lang_String_ == IntPtr.Zero)
				BuildGet_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "buildGet", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The Java result is wrapped as a BaseWebRequest before the string's local
				// reference is freed, so the wrapper never depends on that reference.
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, BuildGet_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached static ID for the buildPost overload taking a byte array. Every buildPost
		/// overload has a different JNI signature, so each one keeps a separate ID field.
		/// </summary>
		static IntPtr BuildPost_Ljava_lang_String_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='buildPost' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("buildPost", "(Ljava/lang/String;[B)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest BuildPost (string p0, byte[] p1)
		{
			// The signature string must match the Java declaration exactly; an ID found for one
			// overload cannot be used to call another.
			if (BuildPost_Ljava_lang_String_arrayB == IntPtr.Zero)
				BuildPost_Ljava_lang_String_arrayB = JNIEnv.GetStaticMethodID (class_ref, "buildPost", "(Ljava/lang/String;[B)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// NewArray makes a Java byte[] holding a copy of the managed bytes. Java never sees
			// the managed array itself.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The call receives the string URL argument first and the byte array second,
				// matching the declared parameter order.
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, BuildPost_Ljava_lang_String_arrayB, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only when a managed array was passed, the Java array's contents are copied back
				// into it and the Java array is released. If Java set element 0 to 5, p1[0] reads
				// 5 after this method returns.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Cached static ID for the buildPost overload whose second argument is a String.
		/// </summary>
		static IntPtr BuildPost_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='buildPost' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("buildPost", "(Ljava/lang/String;Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest BuildPost (string p0, string p1)
		{
			if (BuildPost_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				BuildPost_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "buildPost", "(Ljava/lang/String;Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
			// Both arguments are turned into Java strings up front, and both are deleted in
			// finally no matter how the call ends.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// Apart from the second string argument, this works the same as the other
				// buildPost overloads.
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, BuildPost_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached static ID for the buildPost overload whose second argument is a JSONObject.
		/// </summary>
		static IntPtr BuildPost_Ljava_lang_String_Lorg_json_JSONObject_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='buildPost' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("buildPost", "(Ljava/lang/String;Lorg/json/JSONObject;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "")]
		public static unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest BuildPost (string p0, global::Org.Json.JSONObject p1)
		{
			if (BuildPost_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				BuildPost_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetStaticMethodID (class_ref, "buildPost", "(Ljava/lang/String;Lorg/json/JSONObject;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
			// Only the string needs a new Java reference, because the JSONObject argument is
			// already a Java object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// JValue takes the existing peer's handle directly. No local reference is created
				// for it, which is why finally deletes only native_p0.
				__args [1] = new JValue (p1);
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, BuildPost_Ljava_lang_String_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached ID for getRequest, which takes a connection and an int array and returns a Java
		/// InputStream.
		/// </summary>
		static IntPtr GetRequest_Ljava_net_HttpURLConnection_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='getRequest' and count(parameter)=2 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='int[]']]"
		[Register ("getRequest", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;", "GetGetRequest_Ljava_net_HttpURLConnection_arrayIHandler")]
		public virtual unsafe global::System.IO.Stream GetRequest (global::Java.Net.HttpURLConnection p0, int[] p1)
		{
			// Instance lookup on class_ref; the connector in the Register attribute makes this
			// method overridable from managed subclasses.
			if (GetRequest_Ljava_net_HttpURLConnection_arrayI == IntPtr.Zero)
				GetRequest_Ljava_net_HttpURLConnection_arrayI = JNIEnv.GetMethodID (class_ref, "getRequest", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;");
			// Copies the managed int array into a new Java int[], so Java works on its own copy
			// during the call.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				// The connection is already a Java peer, so its handle is passed as is, without a
				// new reference.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);

				global::System.IO.Stream __ret;
				// InputStreamInvoker.FromJniHandle wraps the returned Java InputStream as a
				// System.IO.Stream whose reads go to Java. It also takes ownership of the returned
				// local reference.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, GetRequest_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, GetRequest_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Java's writes to the int array are copied back before it is released. If Java
				// stores 200 in element 0, the caller's p1[0] is 200 on return; a null p1 skips
				// both steps.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Static delegate cache for the getRequest callback.
		/// </summary>
		static Delegate cb_getRequest_Ljava_net_HttpURLConnection_arrayI;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by name from the Register attribute on GetRequest when a managed subclass is
		/// bound.
		/// </summary>
		static Delegate GetGetRequest_Ljava_net_HttpURLConnection_arrayIHandler ()
		{
			if (cb_getRequest_Ljava_net_HttpURLConnection_arrayI == null)
				cb_getRequest_Ljava_net_HttpURLConnection_arrayI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetRequest_Ljava_net_HttpURLConnection_arrayI);
			return cb_getRequest_Ljava_net_HttpURLConnection_arrayI;
		}

		/// <summary>
		/// Java-to-managed path for getRequest. It wraps the connection, copies the Java int array
		/// into a new managed int[], runs the managed virtual method, then pushes array changes
		/// back.
		/// </summary>
		static IntPtr n_GetRequest_Ljava_net_HttpURLConnection_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a fresh managed array, so later writes by the
			// managed override go to that copy only.
			int[] p1 = (int[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			// InputStreamAdapter.ToLocalJniHandle wraps the managed Stream the override returned
			// as a Java InputStream and returns a local reference to it.
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.GetRequest (p0, p1));
			// Copies the managed array back into the Java array, so writes by the override reach
			// the Java caller. An override that sets p1[0] = 404 leaves 404 in the Java array.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for overrideMethod, a void method taking one String.
		/// </summary>
		static IntPtr OverrideMethod_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='overrideMethod' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("overrideMethod", "(Ljava/lang/String;)V", "GetOverrideMethod_Ljava_lang_String_Handler")]
		public virtual unsafe void OverrideMethod (string p0)
		{
			// Looked up once against the Java base class, like the other instance wrappers.
			if (OverrideMethod_Ljava_lang_String_ == IntPtr.Zero)
				OverrideMethod_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "overrideMethod", "(Ljava/lang/String;)V");
			// The Java copy of the string is released in finally, even if the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				// Same exact-type or subclass dispatch rule as every other instance wrapper in
				// this class.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, OverrideMethod_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, OverrideMethod_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Static delegate cache for the overrideMethod callback.
		/// </summary>
		static Delegate cb_overrideMethod_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on OverrideMethod; used only when a managed subclass is
		/// bound.
		/// </summary>
		static Delegate GetOverrideMethod_Ljava_lang_String_Handler ()
		{
			if (cb_overrideMethod_Ljava_lang_String_ == null)
				cb_overrideMethod_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OverrideMethod_Ljava_lang_String_);
			return cb_overrideMethod_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for overrideMethod: copies the string and calls the managed virtual
		/// member.
		/// </summary>
		static void n_OverrideMethod_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into managed memory; the Java reference stays with the
			// caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OverrideMethod (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for postRequest, which has the same (connection, int[]) to InputStream shape
		/// as getRequest.
		/// </summary>
		static IntPtr PostRequest_Ljava_net_HttpURLConnection_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='postRequest' and count(parameter)=2 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='int[]']]"
		[Register ("postRequest", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;", "GetPostRequest_Ljava_net_HttpURLConnection_arrayIHandler")]
		public virtual unsafe global::System.IO.Stream PostRequest (global::Java.Net.HttpURLConnection p0, int[] p1)
		{
			if (PostRequest_Ljava_net_HttpURLConnection_arrayI == IntPtr.Zero)
				PostRequest_Ljava_net_HttpURLConnection_arrayI = JNIEnv.GetMethodID (class_ref, "postRequest", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;");
			// Copies the managed int array into a new Java int[], as in GetRequest.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);

				global::System.IO.Stream __ret;
				// The Java InputStream is wrapped as a System.IO.Stream that takes ownership of
				// the returned local reference.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, PostRequest_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, PostRequest_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Java's writes to the array are copied back to p1 only when p1 was supplied, and
				// only then is the Java array freed.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Static delegate cache for the postRequest callback.
		/// </summary>
		static Delegate cb_postRequest_Ljava_net_HttpURLConnection_arrayI;
#pragma warning disable 0169
		/// <summary>
		/// Returned to the runtime by name when a managed subclass's Java wrapper binds
		/// postRequest.
		/// </summary>
		static Delegate GetPostRequest_Ljava_net_HttpURLConnection_arrayIHandler ()
		{
			if (cb_postRequest_Ljava_net_HttpURLConnection_arrayI == null)
				cb_postRequest_Ljava_net_HttpURLConnection_arrayI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PostRequest_Ljava_net_HttpURLConnection_arrayI);
			return cb_postRequest_Ljava_net_HttpURLConnection_arrayI;
		}

		/// <summary>
		/// Java-to-managed path for postRequest. It runs the same array round trip as the
		/// getRequest callback, so writes by the override reach Java.
		/// </summary>
		static IntPtr n_PostRequest_Ljava_net_HttpURLConnection_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			int[] p1 = (int[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			// The override's Stream is exposed back to Java as an InputStream through
			// InputStreamAdapter.
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.PostRequest (p0, p1));
			// Copies the managed array back into the caller's Java array after the override has
			// run.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for request, the third method with the (connection, int[]) to InputStream
		/// signature.
		/// </summary>
		static IntPtr Request_Ljava_net_HttpURLConnection_arrayI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest']/method[@name='request' and count(parameter)=2 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='int[]']]"
		[Register ("request", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;", "GetRequest_Ljava_net_HttpURLConnection_arrayIHandler")]
		public virtual unsafe global::System.IO.Stream Request (global::Java.Net.HttpURLConnection p0, int[] p1)
		{
			if (Request_Ljava_net_HttpURLConnection_arrayI == IntPtr.Zero)
				Request_Ljava_net_HttpURLConnection_arrayI = JNIEnv.GetMethodID (class_ref, "request", "(Ljava/net/HttpURLConnection;[I)Ljava/io/InputStream;");
			// Copies the managed int array into a new Java int[], as in GetRequest.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);

				global::System.IO.Stream __ret;
				// Dispatch follows the threshold rule. In both cases the returned Java InputStream
				// is wrapped as a managed Stream.
				if (GetType () == ThresholdType)
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, Request_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, Request_Ljava_net_HttpURLConnection_arrayI, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Any writes Java made to the array are copied back to p1 before release; nothing
				// happens when p1 is null.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Static delegate cache for the request callback.
		/// </summary>
		static Delegate cb_request_Ljava_net_HttpURLConnection_arrayI;
#pragma warning disable 0169
		/// <summary>
		/// Reached only by name, from the Register attribute on Request.
		/// </summary>
		static Delegate GetRequest_Ljava_net_HttpURLConnection_arrayIHandler ()
		{
			if (cb_request_Ljava_net_HttpURLConnection_arrayI == null)
				cb_request_Ljava_net_HttpURLConnection_arrayI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Request_Ljava_net_HttpURLConnection_arrayI);
			return cb_request_Ljava_net_HttpURLConnection_arrayI;
		}

		/// <summary>
		/// Java-to-managed path for request. It copies the array into managed memory, runs the
		/// override and copies the array back.
		/// </summary>
		static IntPtr n_Request_Ljava_net_HttpURLConnection_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			int[] p1 = (int[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			// The managed result Stream is adapted into a Java InputStream local reference for the
			// Java caller.
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.Request (p0, p1));
			// Keeps the Java caller's array in step with whatever the managed override wrote.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds the nested managed Builder to the Java inner class whose JNI name ends in
		/// $Builder. As with the outer type, no Java wrapper is produced for Builder itself.
		/// </summary>
		[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Builder keeps its own peer-member table, separate from the outer class's, so its
			/// class reference and threshold type describe Builder and not BaseWebRequest.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder", typeof (Builder));

			/// <summary>
			/// JNI class handle for the Java Builder class. Every method ID in Builder is looked up
			/// against it.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Cached ID of the no-argument Java constructor; used only when the exact Builder type
			/// is being created.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/constructor[@name='BaseWebRequest.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java handle is already attached after base construction, a Java object
				// already exists for this peer, so no second object is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of Builder has its own Java wrapper class. That class
					// must be instantiated instead of the base, so Java calls to overridden
					// methods reach the managed overrides.
					if (GetType () != typeof (Builder)) {
						// StartCreateInstance, given the managed type and a "()V" signature,
						// allocates an instance of the Java class registered for that subclass.
						// SetHandle takes ownership of the returned local reference.
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// The constructor runs only after SetHandle has tied the new Java object
						// to this managed instance, so callbacks made during Java construction can
						// find the peer.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}


					// Lazy lookup of the Java constructor ID, used only on the exact-type path.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates a plain Java Builder and attaches it to this managed object before
					// its constructor runs.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);

					// Runs the Java Builder constructor on the object allocated and attached just
					// above.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Cached ID for appKey. Like every Builder setter, it takes one value and returns a
			/// Builder, so calls can be chained.
			/// </summary>
			static IntPtr appKey_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='appKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("appKey", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetAppKey_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder AppKey (string p0)
			{
				// Looked up once on Builder's own class reference, not the outer class's.
				if (appKey_Ljava_lang_String_ == IntPtr.Zero)
					appKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "appKey", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				// The string's Java copy is freed in finally once the returned Builder has been
				// wrapped.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// The Builder's threshold rule applies: a virtual call for a plain Builder and
					// a nonvirtual call for a managed subclass. If Java returns the same object it
					// was called on, GetObject yields this existing managed peer.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, appKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, appKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the appKey callback.
			/// </summary>
			static Delegate cb_appKey_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Named by the Register attribute on AppKey; used when a managed subclass of Builder
			/// is bound.
			/// </summary>
			static Delegate GetAppKey_Ljava_lang_String_Handler ()
			{
				if (cb_appKey_Ljava_lang_String_ == null)
					cb_appKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppKey_Ljava_lang_String_);
				return cb_appKey_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for appKey. It copies the string, calls the managed virtual
			/// setter and returns a new local reference to whatever Builder that setter returned.
			/// </summary>
			static IntPtr n_AppKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.AppKey (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for appToken, another chainable Builder setter taking one String.
			/// </summary>
			static IntPtr appToken_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='appToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("appToken", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetAppToken_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder AppToken (string p0)
			{
				// Lazy lookup, as with the other Builder setters.
				if (appToken_Ljava_lang_String_ == IntPtr.Zero)
					appToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "appToken", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// Same dispatch and result wrapping as AppKey.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, appToken_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, appToken_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the appToken callback.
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
			/// Java-to-managed path for appToken: a string copy followed by a virtual managed call.
			/// </summary>
			static IntPtr n_AppToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.AppToken (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for build, which turns the Builder's Java state into a BaseWebRequest.
			/// </summary>
			static IntPtr build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;", "GetBuildHandler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest Build ()
			{
				// Build takes no arguments, so it creates no argument array and no temporary
				// references, and it needs no finally block.
				if (build == IntPtr.Zero)
					build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest;");
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest __ret;
				// The returned Java object is wrapped as the outer BaseWebRequest type, and the
				// wrapper takes ownership of the local reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallObjectMethod  (Handle, build), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, build), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			/// <summary>
			/// Static delegate cache for the build callback.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Handed to the runtime by name when a managed Builder subclass's Java wrapper binds
			/// build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java-to-managed path for build. A managed override's BaseWebRequest is returned to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for data, the Builder setter that takes a byte array.
			/// </summary>
			static IntPtr data_arrayB;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='data' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[Register ("data", "([B)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetData_arrayBHandler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder Data (byte[] p0)
			{
				if (data_arrayB == IntPtr.Zero)
					data_arrayB = JNIEnv.GetMethodID (class_ref, "data", "([B)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				// Copies the managed bytes into a new Java byte[] for the duration of the call.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// The Builder dispatch rule applies; the returned Builder is wrapped before
					// any cleanup runs.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, data_arrayB, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, data_arrayB, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Only for a non-null argument, Java's view of the bytes is copied back into
					// p0 and the Java array is released.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
				}
			}

			/// <summary>
			/// Static delegate cache for the data callback.
			/// </summary>
			static Delegate cb_data_arrayB;
#pragma warning disable 0169
			static Delegate GetData_arrayBHandler ()
			{
				if (cb_data_arrayB == null)
					cb_data_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_arrayB);
				return cb_data_arrayB;
			}

			/// <summary>
			/// Java-to-managed path for data. It copies the Java byte[] into a managed array, runs
			/// the override, then copies that array back into the Java array.
			/// </summary>
			static IntPtr n_Data_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetArray makes a managed copy, so changes by the override stay local until the
				// copy-back below.
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Data (p0));
				// Pushes the override's changes into the Java caller's array; skipped when Java
				// passed null.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for hash, a chainable Builder setter taking one String.
			/// </summary>
			static IntPtr hash_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='hash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("hash", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetHash_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder Hash (string p0)
			{
				// Lazy lookup on Builder's class reference.
				if (hash_Ljava_lang_String_ == IntPtr.Zero)
					hash_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "hash", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// Same dispatch and result wrapping as the other string setters.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, hash_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, hash_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the hash callback.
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
			/// Java-to-managed path for hash: a string copy followed by a virtual managed call.
			/// </summary>
			static IntPtr n_Hash_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Hash (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for the Builder's method setter, which takes one String.
			/// </summary>
			static IntPtr method_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='method' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("method", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetMethod_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder Method (string p0)
			{
				// Lazy lookup on Builder's class reference.
				if (method_Ljava_lang_String_ == IntPtr.Zero)
					method_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "method", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// Same dispatch and result wrapping as the other string setters.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, method_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, method_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the method callback.
			/// </summary>
			static Delegate cb_method_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetMethod_Ljava_lang_String_Handler ()
			{
				if (cb_method_Ljava_lang_String_ == null)
					cb_method_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Method_Ljava_lang_String_);
				return cb_method_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for the method setter.
			/// </summary>
			static IntPtr n_Method_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Method (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for the Builder's secret setter, which takes one String.
			/// </summary>
			static IntPtr secret_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='secret' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("secret", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetSecret_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder Secret (string p0)
			{
				// Lazy lookup on Builder's class reference.
				if (secret_Ljava_lang_String_ == IntPtr.Zero)
					secret_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "secret", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				// The value passes through a short-lived Java string that is deleted in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, secret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, secret_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the secret callback.
			/// </summary>
			static Delegate cb_secret_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSecret_Ljava_lang_String_Handler ()
			{
				if (cb_secret_Ljava_lang_String_ == null)
					cb_secret_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Secret_Ljava_lang_String_);
				return cb_secret_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for the secret setter.
			/// </summary>
			static IntPtr n_Secret_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Secret (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for sumoOptions, the Builder setter that takes an options object.
			/// </summary>
			static IntPtr sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='sumoOptions' and count(parameter)=1 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.SumoOptions']]"
			[Register ("sumoOptions", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetSumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder SumoOptions (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0)
			{
				if (sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_ == IntPtr.Zero)
					sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_ = JNIEnv.GetMethodID (class_ref, "sumoOptions", "(Lcom/jalvavia/platform/mobile/push/sumosdk/SumoOptions;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				// The options argument is already a Java peer, so no local reference is created,
				// and the empty finally has nothing to release.
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// Same dispatch and result wrapping as the string setters.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
				}
			}

			/// <summary>
			/// Static delegate cache for the sumoOptions callback.
			/// </summary>
			static Delegate cb_sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_;
#pragma warning disable 0169
			static Delegate GetSumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_Handler ()
			{
				if (cb_sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_ == null)
					cb_sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_);
				return cb_sumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_;
			}

			/// <summary>
			/// Java-to-managed path for sumoOptions. It wraps the incoming options reference
			/// without taking ownership and calls the managed virtual setter.
			/// </summary>
			static IntPtr n_SumoOptions_Lcom_jalvavia_platform_mobile_push_sumosdk_SumoOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.SumoOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.SumoOptions (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for url, a chainable Builder setter taking one String.
			/// </summary>
			static IntPtr url_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.service.base']/class[@name='BaseWebRequest.Builder']/method[@name='url' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("url", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;", "GetUrl_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder Url (string p0)
			{
				// Lazy lookup on Builder's class reference.
				if (url_Ljava_lang_String_ == IntPtr.Zero)
					url_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "url", "(Ljava/lang/String;)Lcom/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest$Builder;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __ret;
					// Same dispatch and result wrapping as the other string setters.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallObjectMethod  (Handle, url_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, url_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Static delegate cache for the url callback.
			/// </summary>
			static Delegate cb_url_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetUrl_Ljava_lang_String_Handler ()
			{
				if (cb_url_Ljava_lang_String_ == null)
					cb_url_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Url_Ljava_lang_String_);
				return cb_url_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for url: copies the string, then calls the managed virtual
			/// setter.
			/// </summary>
			static IntPtr n_Url_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Base.BaseWebRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Url (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Gives the interop layer Builder's peer-member table, used to resolve its members.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The Java class the nonvirtual calls target, so a managed subclass always reaches the
			/// Java Builder implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The exact managed type compared with GetType() in every Builder wrapper. Only an
			/// instance of exactly Builder gets virtual Java dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java Builder, for example one returned by a
			/// setter. The transfer flag says whether this wrapper now owns the reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Peer-member table linking the JNI class name of BaseWebRequest to this managed type;
		/// class_ref and both threshold members read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/service/base/BaseWebRequest", typeof (BaseWebRequest));

		/// <summary>
		/// JNI class handle used for every method ID lookup and static call in the outer class.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the interop layer this class's peer-member table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Target class for the nonvirtual calls that managed subclasses make to the Java base
		/// implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The exact managed type compared with GetType() in every instance wrapper of the outer
		/// class to choose virtual or nonvirtual dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by GetObject when Java hands back a BaseWebRequest reference, as the static
		/// factories and Builder.Build do. It wraps that reference according to the given
		/// ownership.
		/// </summary>
		protected BaseWebRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
