/*
 * Wraps a Java object that implements the Java HttpRequestTracker interface so managed code can
 * use it as an IHttpRequestTracker, and forwards every property read and method call over JNI. The
 * constructor first checks the handle's type. It then keeps a global reference to the object's
 * runtime class, and each member looks up its own method ID against that class on first use and
 * caches it. The With methods each send one or two values to Java and wrap the tracker Java
 * returns, so calls can be chained. Static n_ callbacks, whose delegates are built on first
 * request, carry calls the other way: from a Java caller into a managed implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AlviRel.Agent.Droid.Binding
{
	/// <summary>
	/// Register ties this managed class to the Java interface name. DoNotGenerateAcw means no Java
	/// class is produced for this invoker; it only wraps existing Java objects.
	/// </summary>
	[Register ("com/alvirel/eumagent/runtime/HttpRequestTracker", DoNotGenerateAcw=true)]
	internal class IHttpRequestTrackerInvoker : global::Java.Lang.Object, global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker {
		/// <summary>
		/// Handle of the interface class itself, taken from _members. Validate tests instances
		/// against it, unlike class_ref, which holds the concrete class of the wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared JniPeerMembers to the base class so its member lookups resolve against
		/// the HttpRequestTracker Java type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's own class to the Java.Lang.Object base, paired with the
		/// managed type reported by ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Taken from _members, so it is the managed type registered there for the Java interface.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, set in the constructor and
		/// released in Dispose. Every method ID below is looked up against this class, which is why
		/// those IDs live in instance fields and not static ones.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so callers get the handle back typed as IHttpRequestTracker;
		/// transfer says whether the returned wrapper takes over the given reference.
		/// </summary>
		public static new global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle of the wrong type is rejected
		/// before any peer exists. For example, a handle to a java.lang.String throws
		/// InvalidCastException naming java.lang.String and the tracker interface, while a matching
		/// handle is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.alvirel.eumagent.runtime.HttpRequestTracker"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference at most once, because zeroing the field makes a
		/// second Dispose skip the delete. The base call then disposes the wrapped object itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated inside the base call, before this body runs, so Handle is
		/// known to be a tracker instance here.
		/// </summary>
		public IHttpRequestTrackerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame.
			// It is promoted to a global reference so the class stays usable on later calls, and
			// the local one is then dropped.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for the Java-to-managed getError path; it stays null until the first request.
		/// </summary>
		static Delegate cb_getError;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate wrapping n_GetError and builds it only on the first call.
		/// JNINativeWrapper.CreateDelegate wraps the callback for use across the JNI boundary.
		/// </summary>
		static Delegate GetGetErrorHandler ()
		{
			if (cb_getError == null)
				cb_getError = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetError);
			return cb_getError;
		}

		/// <summary>
		/// Runs when Java calls getError on a managed implementation. It finds the managed peer for
		/// native__this without taking ownership of that reference, because the caller's frame owns
		/// it, reads Error, and returns a new Java string to the caller as a local reference.
		/// </summary>
		static IntPtr n_GetError (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Error);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getError. It stays zero until the first read, then is looked up once per
		/// instance against class_ref.
		/// </summary>
		IntPtr id_getError;
		public unsafe string Error {
			get {
				if (id_getError == IntPtr.Zero)
					id_getError = JNIEnv.GetMethodID (class_ref, "getError", "()Ljava/lang/String;");
				try {
					// The returned local reference goes to GetString with TransferLocalRef, so it
					// is turned into a managed string and freed in one step.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getError), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed getException path, built on first request.
		/// </summary>
		static Delegate cb_getException;
#pragma warning disable 0169
		static Delegate GetGetExceptionHandler ()
		{
			if (cb_getException == null)
				cb_getException = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetException);
			return cb_getException;
		}

		/// <summary>
		/// Same shape as n_GetError, but the Exception is already a Java object, so
		/// ToLocalJniHandle returns a local reference to it and creates no new string.
		/// </summary>
		static IntPtr n_GetException (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Exception);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getException, declared to return java.lang.Exception.
		/// </summary>
		IntPtr id_getException;
		public unsafe global::Java.Lang.Exception Exception {
			get {
				if (id_getException == IntPtr.Zero)
					id_getException = JNIEnv.GetMethodID (class_ref, "getException", "()Ljava/lang/Exception;");
				try {
					// GetObject takes over the returned local reference and yields a managed
					// wrapper for the Java exception.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (JNIEnv.CallObjectMethod  (Handle, id_getException), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getInstrumentationSource;
#pragma warning disable 0169
		static Delegate GetGetInstrumentationSourceHandler ()
		{
			if (cb_getInstrumentationSource == null)
				cb_getInstrumentationSource = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstrumentationSource);
			return cb_getInstrumentationSource;
		}

		/// <summary>
		/// Java-to-managed path for getInstrumentationSource; like n_GetError, it returns the
		/// managed string as a new Java string.
		/// </summary>
		static IntPtr n_GetInstrumentationSource (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.InstrumentationSource);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getInstrumentationSource, filled on the first read.
		/// </summary>
		IntPtr id_getInstrumentationSource;
		public unsafe string InstrumentationSource {
			get {
				if (id_getInstrumentationSource == IntPtr.Zero)
					id_getInstrumentationSource = JNIEnv.GetMethodID (class_ref, "getInstrumentationSource", "()Ljava/lang/String;");
				try {
					// As with Error, TransferLocalRef converts the Java string and releases its
					// local reference together.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getInstrumentationSource), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getRequestContentLength;
#pragma warning disable 0169
		static Delegate GetGetRequestContentLengthHandler ()
		{
			if (cb_getRequestContentLength == null)
				cb_getRequestContentLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestContentLength);
			return cb_getRequestContentLength;
		}

		/// <summary>
		/// The content length is a java.lang.Long object, not a primitive long, so it crosses as an
		/// object reference and may be null.
		/// </summary>
		static IntPtr n_GetRequestContentLength (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RequestContentLength);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getRequestContentLength, whose signature returns java.lang.Long.
		/// </summary>
		IntPtr id_getRequestContentLength;
		public unsafe global::Java.Lang.Long RequestContentLength {
			get {
				if (id_getRequestContentLength == IntPtr.Zero)
					id_getRequestContentLength = JNIEnv.GetMethodID (class_ref, "getRequestContentLength", "()Ljava/lang/Long;");
				try {
					// The boxed Long comes back as a managed Java.Lang.Long wrapper that owns the
					// local reference; callers read the number through it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod  (Handle, id_getRequestContentLength), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getRequestHeaderFields;
#pragma warning disable 0169
		static Delegate GetGetRequestHeaderFieldsHandler ()
		{
			if (cb_getRequestHeaderFields == null)
				cb_getRequestHeaderFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestHeaderFields);
			return cb_getRequestHeaderFields;
		}

		/// <summary>
		/// Returns the managed header dictionary to Java. JavaDictionary.ToLocalJniHandle converts
		/// the IDictionary of header name to value list into a Java map reference.
		/// </summary>
		static IntPtr n_GetRequestHeaderFields (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (__this.RequestHeaderFields);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getRequestHeaderFields, declared in Java to return java.util.Map.
		/// </summary>
		IntPtr id_getRequestHeaderFields;
		public unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> RequestHeaderFields {
			get {
				if (id_getRequestHeaderFields == IntPtr.Zero)
					id_getRequestHeaderFields = JNIEnv.GetMethodID (class_ref, "getRequestHeaderFields", "()Ljava/util/Map;");
				try {
					// FromJniHandle takes ownership of the returned map reference and presents it
					// as a dictionary from header name to a list of values.
					return JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getRequestHeaderFields), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getResponseCode;
#pragma warning disable 0169
		static Delegate GetGetResponseCodeHandler ()
		{
			if (cb_getResponseCode == null)
				cb_getResponseCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetResponseCode);
			return cb_getResponseCode;
		}

		/// <summary>
		/// The response code is a primitive int, so the managed value goes back to Java as is, with
		/// no reference conversion.
		/// </summary>
		static int n_GetResponseCode (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ResponseCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getResponseCode, signature ()I.
		/// </summary>
		IntPtr id_getResponseCode;
		public unsafe int ResponseCode {
			get {
				if (id_getResponseCode == IntPtr.Zero)
					id_getResponseCode = JNIEnv.GetMethodID (class_ref, "getResponseCode", "()I");
				try {
					// CallIntMethod returns a plain int, so unlike the object getters there is no
					// reference to take over or free.
					return JNIEnv.CallIntMethod (Handle, id_getResponseCode);
				} finally {
				}
			}
		}

		static Delegate cb_getResponseContentLength;
#pragma warning disable 0169
		static Delegate GetGetResponseContentLengthHandler ()
		{
			if (cb_getResponseContentLength == null)
				cb_getResponseContentLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseContentLength);
			return cb_getResponseContentLength;
		}

		/// <summary>
		/// Same boxed-Long handling as n_GetRequestContentLength, for the response side.
		/// </summary>
		static IntPtr n_GetResponseContentLength (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ResponseContentLength);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getResponseContentLength.
		/// </summary>
		IntPtr id_getResponseContentLength;
		public unsafe global::Java.Lang.Long ResponseContentLength {
			get {
				if (id_getResponseContentLength == IntPtr.Zero)
					id_getResponseContentLength = JNIEnv.GetMethodID (class_ref, "getResponseContentLength", "()Ljava/lang/Long;");
				try {
					// Wraps the returned Long and takes ownership of its local reference, as
					// RequestContentLength does.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (JNIEnv.CallObjectMethod  (Handle, id_getResponseContentLength), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getResponseHeaderFields;
#pragma warning disable 0169
		static Delegate GetGetResponseHeaderFieldsHandler ()
		{
			if (cb_getResponseHeaderFields == null)
				cb_getResponseHeaderFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseHeaderFields);
			return cb_getResponseHeaderFields;
		}

		/// <summary>
		/// Response-side twin of n_GetRequestHeaderFields, converting the managed dictionary to a
		/// Java map.
		/// </summary>
		static IntPtr n_GetResponseHeaderFields (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (__this.ResponseHeaderFields);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getResponseHeaderFields.
		/// </summary>
		IntPtr id_getResponseHeaderFields;
		public unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> ResponseHeaderFields {
			get {
				if (id_getResponseHeaderFields == IntPtr.Zero)
					id_getResponseHeaderFields = JNIEnv.GetMethodID (class_ref, "getResponseHeaderFields", "()Ljava/util/Map;");
				try {
					// Converts the returned Java map into a dictionary of header name to value
					// list, taking ownership of the reference.
					return JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getResponseHeaderFields), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getThrowable;
#pragma warning disable 0169
		static Delegate GetGetThrowableHandler ()
		{
			if (cb_getThrowable == null)
				cb_getThrowable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThrowable);
			return cb_getThrowable;
		}

		/// <summary>
		/// Passes the managed implementation's Throwable back to Java as a local reference to the
		/// existing Java object.
		/// </summary>
		static IntPtr n_GetThrowable (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Throwable);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getThrowable, which is declared to return java.lang.Throwable, a
		/// broader type than the one getException returns.
		/// </summary>
		IntPtr id_getThrowable;
		public unsafe global::Java.Lang.Throwable Throwable {
			get {
				if (id_getThrowable == IntPtr.Zero)
					id_getThrowable = JNIEnv.GetMethodID (class_ref, "getThrowable", "()Ljava/lang/Throwable;");
				try {
					// Wraps the returned Throwable reference in a managed peer that takes over the
					// local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallObjectMethod  (Handle, id_getThrowable), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getURL;
#pragma warning disable 0169
		static Delegate GetGetURLHandler ()
		{
			if (cb_getURL == null)
				cb_getURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURL);
			return cb_getURL;
		}

		/// <summary>
		/// Returns the managed implementation's URL, a Java object, to Java as a local reference.
		/// </summary>
		static IntPtr n_GetURL (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.URL);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getURL, returning java.net.URL.
		/// </summary>
		IntPtr id_getURL;
		public unsafe global::Java.Net.URL URL {
			get {
				if (id_getURL == IntPtr.Zero)
					id_getURL = JNIEnv.GetMethodID (class_ref, "getURL", "()Ljava/net/URL;");
				try {
					// The URL stays a Java object wrapped as Java.Net.URL and is not converted to
					// a managed Uri.
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (JNIEnv.CallObjectMethod  (Handle, id_getURL), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_reportDone;
#pragma warning disable 0169
		static Delegate GetReportDoneHandler ()
		{
			if (cb_reportDone == null)
				cb_reportDone = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReportDone);
			return cb_reportDone;
		}

		/// <summary>
		/// Java-to-managed path for reportDone. It only finds the peer and calls its ReportDone;
		/// nothing is returned to Java.
		/// </summary>
		static void n_ReportDone (IntPtr jnienv, IntPtr native__this)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReportDone ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for reportDone, signature ()V.
		/// </summary>
		IntPtr id_reportDone;
		public unsafe void ReportDone ()
		{
			if (id_reportDone == IntPtr.Zero)
				id_reportDone = JNIEnv.GetMethodID (class_ref, "reportDone", "()V");
			try {
				// CallVoidMethod returns nothing, so no reference needs handling after the call.
				JNIEnv.CallVoidMethod  (Handle, id_reportDone);
			} finally {
			}
		}

		static Delegate cb_withError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithError_Ljava_lang_String_Handler ()
		{
			if (cb_withError_Ljava_lang_String_ == null)
				cb_withError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithError_Ljava_lang_String_);
			return cb_withError_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string to a managed one without taking ownership, because the
		/// caller's frame owns it. The tracker returned by the managed WithError goes back to Java
		/// as a local reference.
		/// </summary>
		static IntPtr n_WithError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithError (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withError_Ljava_lang_String_;
		/// <summary>
		/// Example: WithError("timeout") creates a Java string, places it in a one-slot JValue
		/// array on the stack, calls withError, wraps the tracker Java returns, and only then
		/// deletes the temporary string reference.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithError (string p0)
		{
			if (id_withError_Ljava_lang_String_ == IntPtr.Zero)
				id_withError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withError", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			// NewString creates a local reference that this method owns and must delete itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The argument array is allocated on the stack and is valid only for the call below.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withError_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted only after CallObjectMethod has returned, because Java reads the argument
			// during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_withInstrumentationSource_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithInstrumentationSource_Ljava_lang_String_Handler ()
		{
			if (cb_withInstrumentationSource_Ljava_lang_String_ == null)
				cb_withInstrumentationSource_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithInstrumentationSource_Ljava_lang_String_);
			return cb_withInstrumentationSource_Ljava_lang_String_;
		}

		/// <summary>
		/// Same conversion pattern as n_WithError, applied to the instrumentation source string.
		/// </summary>
		static IntPtr n_WithInstrumentationSource_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithInstrumentationSource (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withInstrumentationSource_Ljava_lang_String_;
		/// <summary>
		/// Follows the same string sequence as WithError: create the Java string, call, wrap the
		/// returned tracker, then free the string.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithInstrumentationSource (string p0)
		{
			if (id_withInstrumentationSource_Ljava_lang_String_ == IntPtr.Zero)
				id_withInstrumentationSource_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withInstrumentationSource", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withInstrumentationSource_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the temporary string reference after the call has finished using it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_withRequestContentLength_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetWithRequestContentLength_Ljava_lang_Long_Handler ()
		{
			if (cb_withRequestContentLength_Ljava_lang_Long_ == null)
				cb_withRequestContentLength_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithRequestContentLength_Ljava_lang_Long_);
			return cb_withRequestContentLength_Ljava_lang_Long_;
		}

		/// <summary>
		/// Wraps the incoming Long without taking ownership before passing it to the managed
		/// WithRequestContentLength.
		/// </summary>
		static IntPtr n_WithRequestContentLength_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithRequestContentLength (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withRequestContentLength_Ljava_lang_Long_;
		/// <summary>
		/// The Long already is a Java object with its own handle, so it is passed directly and no
		/// temporary reference needs deleting afterwards.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestContentLength (global::Java.Lang.Long p0)
		{
			if (id_withRequestContentLength_Ljava_lang_Long_ == IntPtr.Zero)
				id_withRequestContentLength_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "withRequestContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			// A null argument becomes IntPtr.Zero, which Java receives as null. Otherwise the cast
			// to Java.Lang.Object exposes the peer's Handle.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withRequestContentLength_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withRequestHeaderFields_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetWithRequestHeaderFields_Ljava_util_Map_Handler ()
		{
			if (cb_withRequestHeaderFields_Ljava_util_Map_ == null)
				cb_withRequestHeaderFields_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithRequestHeaderFields_Ljava_util_Map_);
			return cb_withRequestHeaderFields_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the incoming Java map as an IMap without taking ownership, then hands it to the
		/// managed WithRequestHeaderFields.
		/// </summary>
		static IntPtr n_WithRequestHeaderFields_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.IMap p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithRequestHeaderFields (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withRequestHeaderFields_Ljava_util_Map_;
		/// <summary>
		/// Takes a Java IMap, not the IDictionary that RequestHeaderFields returns, so callers must
		/// pass a Java map object. Its handle is sent as is.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithRequestHeaderFields (global::Java.Util.IMap p0)
		{
			if (id_withRequestHeaderFields_Ljava_util_Map_ == IntPtr.Zero)
				id_withRequestHeaderFields_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "withRequestHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			// A null map becomes IntPtr.Zero; a non-null map contributes its existing handle, so
			// there is nothing to free after the call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withRequestHeaderFields_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withResponseCode_I;
#pragma warning disable 0169
		static Delegate GetWithResponseCode_IHandler ()
		{
			if (cb_withResponseCode_I == null)
				cb_withResponseCode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_WithResponseCode_I);
			return cb_withResponseCode_I;
		}

		/// <summary>
		/// The int parameter arrives as a plain value and needs no conversion before the managed
		/// call.
		/// </summary>
		static IntPtr n_WithResponseCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithResponseCode (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withResponseCode_I;
		/// <summary>
		/// Example: WithResponseCode(404) stores 404 directly in the single JValue slot. A
		/// primitive needs no reference, so nothing is freed after the call.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseCode (int p0)
		{
			if (id_withResponseCode_I == IntPtr.Zero)
				id_withResponseCode_I = JNIEnv.GetMethodID (class_ref, "withResponseCode", "(I)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withResponseCode_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withResponseContentLength_Ljava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetWithResponseContentLength_Ljava_lang_Long_Handler ()
		{
			if (cb_withResponseContentLength_Ljava_lang_Long_ == null)
				cb_withResponseContentLength_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithResponseContentLength_Ljava_lang_Long_);
			return cb_withResponseContentLength_Ljava_lang_Long_;
		}

		/// <summary>
		/// Response-side twin of n_WithRequestContentLength.
		/// </summary>
		static IntPtr n_WithResponseContentLength_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithResponseContentLength (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withResponseContentLength_Ljava_lang_Long_;
		/// <summary>
		/// Same handling as WithRequestContentLength: the Long's existing handle, or zero for null,
		/// is passed and nothing is released afterwards.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseContentLength (global::Java.Lang.Long p0)
		{
			if (id_withResponseContentLength_Ljava_lang_Long_ == IntPtr.Zero)
				id_withResponseContentLength_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "withResponseContentLength", "(Ljava/lang/Long;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withResponseContentLength_Ljava_lang_Long_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withResponseHeaderFields_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetWithResponseHeaderFields_Ljava_util_Map_Handler ()
		{
			if (cb_withResponseHeaderFields_Ljava_util_Map_ == null)
				cb_withResponseHeaderFields_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithResponseHeaderFields_Ljava_util_Map_);
			return cb_withResponseHeaderFields_Ljava_util_Map_;
		}

		/// <summary>
		/// Response-side twin of n_WithRequestHeaderFields, wrapping the incoming map without
		/// owning it.
		/// </summary>
		static IntPtr n_WithResponseHeaderFields_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.IMap p0 = global::Java.Lang.Object.GetObject<global::Java.Util.IMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithResponseHeaderFields (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withResponseHeaderFields_Ljava_util_Map_;
		/// <summary>
		/// Like WithRequestHeaderFields, this expects a Java IMap and passes its handle unchanged.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithResponseHeaderFields (global::Java.Util.IMap p0)
		{
			if (id_withResponseHeaderFields_Ljava_util_Map_ == IntPtr.Zero)
				id_withResponseHeaderFields_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "withResponseHeaderFields", "(Ljava/util/Map;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withResponseHeaderFields_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withStatusLine_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithStatusLine_Ljava_lang_String_Handler ()
		{
			if (cb_withStatusLine_Ljava_lang_String_ == null)
				cb_withStatusLine_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithStatusLine_Ljava_lang_String_);
			return cb_withStatusLine_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming status line string and returns the resulting tracker as a local
		/// reference.
		/// </summary>
		static IntPtr n_WithStatusLine_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithStatusLine (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withStatusLine_Ljava_lang_String_;
		/// <summary>
		/// String argument, so it follows the WithError sequence of creating, passing and then
		/// deleting a temporary Java string.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithStatusLine (string p0)
		{
			if (id_withStatusLine_Ljava_lang_String_ == IntPtr.Zero)
				id_withStatusLine_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withStatusLine", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withStatusLine_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed after the call, matching the NewString above.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_withThrowable_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetWithThrowable_Ljava_lang_Throwable_Handler ()
		{
			if (cb_withThrowable_Ljava_lang_Throwable_ == null)
				cb_withThrowable_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithThrowable_Ljava_lang_Throwable_);
			return cb_withThrowable_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Wraps the incoming Throwable without taking ownership before handing it to the managed
		/// WithThrowable.
		/// </summary>
		static IntPtr n_WithThrowable_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithThrowable (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withThrowable_Ljava_lang_Throwable_;
		/// <summary>
		/// The Throwable is an existing Java object, so its handle, or zero for null, is passed
		/// directly.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithThrowable (global::Java.Lang.Throwable p0)
		{
			if (id_withThrowable_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_withThrowable_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "withThrowable", "(Ljava/lang/Throwable;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withThrowable_Ljava_lang_Throwable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withURL_Ljava_net_URL_;
#pragma warning disable 0169
		static Delegate GetWithURL_Ljava_net_URL_Handler ()
		{
			if (cb_withURL_Ljava_net_URL_ == null)
				cb_withURL_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithURL_Ljava_net_URL_);
			return cb_withURL_Ljava_net_URL_;
		}

		/// <summary>
		/// Wraps the incoming java.net.URL as a managed peer without owning the reference.
		/// </summary>
		static IntPtr n_WithURL_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithURL (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withURL_Ljava_net_URL_;
		/// <summary>
		/// Passes the URL's existing handle, or zero when null, and releases nothing after the
		/// call.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithURL (global::Java.Net.URL p0)
		{
			if (id_withURL_Ljava_net_URL_ == IntPtr.Zero)
				id_withURL_Ljava_net_URL_ = JNIEnv.GetMethodID (class_ref, "withURL", "(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withURL_Ljava_net_URL_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_withUserData_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithUserData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_withUserData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_withUserData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUserData_Ljava_lang_String_Ljava_lang_String_);
			return cb_withUserData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both Java strings to managed ones, neither taking ownership, and passes them in
		/// the same order to WithUserData.
		/// </summary>
		static IntPtr n_WithUserData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			AlviRel.Agent.Droid.Binding.IHttpRequestTracker __this = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithUserData (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_withUserData_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Each string gets its own local reference. They are packed into a two-slot array in
		/// parameter order, p0 then p1, to match the two String slots in the signature, and both
		/// are deleted after the call.
		/// </summary>
		public unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker WithUserData (string p0, string p1)
		{
			if (id_withUserData_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_withUserData_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withUserData", "(Ljava/lang/String;Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			var __rm = global::Java.Lang.Object.GetObject<AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (JNIEnv.CallObjectMethod  (Handle, id_withUserData_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Both temporary references are deleted only after CallObjectMethod has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __rm;
		}

		/// <summary>
		/// Created once for the class and shared by all instances. Its JniPeerType supplies
		/// java_class_ref for Validate, and JniPeerMembers exposes it to the base class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/alvirel/eumagent/runtime/HttpRequestTracker", typeof (IHttpRequestTrackerInvoker));
	}
}
