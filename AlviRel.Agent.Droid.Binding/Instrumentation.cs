/*
 * Exposes the static methods and one static boolean field of a Java class to C# by calling them
 * through JNI. Every public member goes through the shared static _members table, which finds a
 * Java member by a "name.signature" key and invokes it with an argument array built on the stack.
 * Managed strings and arrays are turned into JNI local references before each call and released in
 * a finally block afterward. Java-object parameters pass their existing Handle, or a zero handle
 * for null. Object results are wrapped in managed interface proxies that take over the returned
 * local reference, and no call order is enforced on the managed side.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using XAJavaInterop = Java.Interop;

namespace AlviRel.Agent.Droid.Binding {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']"
	[global::Android.Runtime.Register ("com/alvirel/eumagent/runtime/Instrumentation", DoNotGenerateAcw=true)]
	public class Instrumentation : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/field[@name='initializationStarted']"
		[global::Android.Runtime.Register ("initializationStarted")]
		public static unsafe bool InitializationStarted {
			// Each read goes to the Java static field through _members; the key is the field name
			// plus the JNI type code Z for boolean, so no managed copy of the flag exists to drift
			// out of sync.
			get {
				return _members.StaticFields.GetBooleanValue ("initializationStarted.Z");
			}
			set {
				// Writes straight into the Java static field, so Java code and managed code share
				// one value; the key must carry the same Z type code as the getter or the lookup
				// targets a different field signature.
				_members.StaticFields.SetValue ("initializationStarted.Z", value);
			}
		}
		

		/// <summary>
		/// Returns the JNI class handle resolved by the peer-member table. The new modifier hides
		/// the base member of the same name, so code referring to Instrumentation.class_ref gets
		/// this class rather than the base Java.Lang.Object class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object at this class's member table, so any lookups the base
		/// performs on an instance resolve against this Java class and not the base one.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class to the base Java.Lang.Object; it comes from the same
		/// _members table as class_ref, so the two always agree.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type registered in _members, which is typeof(Instrumentation), as
		/// the counterpart to ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer tells the
		/// base class whether the wrapper takes over that reference or copies it. No public
		/// constructor exists, so instances come only from this path.
		/// </summary>
		protected Instrumentation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single table shared by every member of the class. Its JNI name must match the Java class
		/// exactly, because every field and method key below is resolved against it at call time
		/// and a mismatch shows up only when a member is first used.
		/// </summary>
		internal static readonly XAJavaInterop.JniPeerMembers _members = new XAPeerMembers ("com/alvirel/eumagent/runtime/Instrumentation", typeof (Instrumentation));


		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginCall' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("beginCall", "(ZLjava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ICallTracker BeginCall (bool p0, string p1, string p2, params global::Java.Lang.Object[] p3)
		{
			// Each managed string becomes a JNI local reference here, before the try block; the
			// finally block below is what releases it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Copies the managed params array into a new Java Object[] holding the elements' Java
			// handles, so the Java method sees a real array rather than managed memory.
			IntPtr native_p3 = JNIEnv.NewArray<global::Java.Lang.Object> (p3);
			try {
				// Four slots, filled in the order of the JNI signature (Z, String, String,
				// Object[]); reordering these assignments would hand Java a value of the wrong
				// type in a slot.
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [4];
				__args [0] = new XAJavaInterop.JniArgumentValue (p0);
				__args [1] = new XAJavaInterop.JniArgumentValue (native_p1);
				__args [2] = new XAJavaInterop.JniArgumentValue (native_p2);
				__args [3] = new XAJavaInterop.JniArgumentValue (native_p3);
				// The key joins the Java name and its full JNI signature, which is how this
				// overload is told apart from the three-parameter beginCall that shares the name.
				// The L...; return type maps to the ICallTracker result below.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("beginCall.(ZLjava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", __args);
				// TransferLocalRef hands the returned local reference to the managed wrapper, so
				// this method does not delete it; deleting it here as well would free a reference
				// the wrapper still uses.
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICallTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the string references are always freed;
				// JNI local references occupy a limited table, and a leak in a loop of calls could
				// exhaust it.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// Skipped when the caller passed null, so the copy-back and delete act only on an
				// array built from a non-null p3.
				if (p3 != null) {
					// Copies the Java array's elements back into the caller's managed array, so
					// any slots the Java method replaced are visible to the caller after the call
					// returns.
					JNIEnv.CopyArray<global::Java.Lang.Object> (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginCall' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("beginCall", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ICallTracker BeginCall (string p0, string p1, params global::Java.Lang.Object[] p2)
		{
			// Same marshalling as the four-argument BeginCall without the leading boolean; both
			// string references are created before the try block and released in its finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewArray<global::Java.Lang.Object> (p2);
			try {
				// Three slots matching (String, String, Object[]); the first slot is a string
				// here, whereas the other overload puts a boolean first.
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [3];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue (native_p1);
				__args [2] = new XAJavaInterop.JniArgumentValue (native_p2);
				// The signature in this key, not the method name, selects the three-parameter Java
				// overload.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("beginCall.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)Lcom/alvirel/eumagent/runtime/CallTracker;", __args);
				// Ownership of the returned reference moves to the ICallTracker wrapper, as in the
				// other BeginCall.
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ICallTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// Null params array means no Java array to copy back or delete, so both steps are
				// skipped.
				if (p2 != null) {
					JNIEnv.CopyArray<global::Java.Lang.Object> (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='beginHttpRequest' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[global::Android.Runtime.Register ("beginHttpRequest", "(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker BeginHttpRequest (global::Java.Net.URL p0)
		{
			// No local references are created here, since the URL already wraps a Java object, so
			// no try/finally is needed.
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
			// A null URL is passed as a zero handle, which Java receives as null; whether that is
			// accepted is up to the Java method.
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("beginHttpRequest.(Ljava/net/URL;)Lcom/alvirel/eumagent/runtime/HttpRequestTracker;", __args);
			// The returned local reference is handed to the IHttpRequestTracker wrapper, which
			// then owns it.
			return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.IHttpRequestTracker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='blockScreenshots' and count(parameter)=0]"
		[global::Android.Runtime.Register ("blockScreenshots", "()V", "")]
		public static unsafe void BlockScreenshots ()
		{
			// A null argument pointer is passed because the JNI signature ()V takes no parameters.
			_members.StaticMethods.InvokeVoidMethod ("blockScreenshots.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='changeAppKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("changeAppKey", "(Ljava/lang/String;)V", "")]
		public static unsafe void ChangeAppKey (string p0)
		{
			// The new key string becomes a local reference released in the finally block, even if
			// the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("changeAppKey.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='createCrashReport' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("createCrashReport", "(Ljava/lang/String;Ljava/lang/String;)I", "")]
		public static unsafe int CreateCrashReport (string p0, string p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Both string references exist before the try; if the second NewString throws, the
			// first is not released by this method.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue (native_p1);
				// The int result is read from Java before the finally block runs, so deleting the
				// references afterward cannot affect the returned value.
				return _members.StaticMethods.InvokeInt32Method ("createCrashReport.(Ljava/lang/String;Ljava/lang/String;)I", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='disableInstrumentation' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("disableInstrumentation", "(J)V", "")]
		public static unsafe void DisableInstrumentation (long p0)
		{
			// A long maps directly to the JNI J type, so no conversion or cleanup is needed.
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
			__args [0] = new XAJavaInterop.JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("disableInstrumentation.(J)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='endCall' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.CallTracker']]"
		[global::Android.Runtime.Register ("endCall", "(Lcom/alvirel/eumagent/runtime/CallTracker;)V", "")]
		public static unsafe void EndCall (global::AlviRel.Agent.Droid.Binding.ICallTracker p0)
		{
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
			// ICallTracker is an interface, so it is cast to Java.Lang.Object to reach its Handle;
			// an ICallTracker returned by BeginCall can be passed straight back here.
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod ("endCall.(Lcom/alvirel/eumagent/runtime/CallTracker;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='endCall' and count(parameter)=2 and parameter[1][@type='com.alvirel.eumagent.runtime.CallTracker'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("endCall", "(Lcom/alvirel/eumagent/runtime/CallTracker;Ljava/lang/Object;)V", "")]
		public static unsafe void EndCall (global::AlviRel.Agent.Droid.Binding.ICallTracker p0, global::Java.Lang.Object p1)
		{
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
			// Both arguments are existing Java objects passed by handle, and either may be null,
			// which becomes a zero handle.
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The two-argument signature selects the endCall overload that also takes a
			// java.lang.Object.
			_members.StaticMethods.InvokeVoidMethod ("endCall.(Lcom/alvirel/eumagent/runtime/CallTracker;Ljava/lang/Object;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='leaveBreadcrumb' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("leaveBreadcrumb", "(Ljava/lang/String;)V", "")]
		public static unsafe void LeaveBreadcrumb (string p0)
		{
			// Same one-string pattern as ChangeAppKey: create the local reference, invoke, release
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("leaveBreadcrumb.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='leaveBreadcrumb' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("leaveBreadcrumb", "(Ljava/lang/String;I)V", "")]
		public static unsafe void LeaveBreadcrumb (string p0, int p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				// The int goes into its slot as a primitive, and only the string slot needs a
				// reference that must be released.
				__args [1] = new XAJavaInterop.JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("leaveBreadcrumb.(Ljava/lang/String;I)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportError' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/Throwable;)V", "")]
		public static unsafe void ReportError (global::Java.Lang.Throwable p0)
		{
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
			// Java.Lang.Throwable already derives from Java.Lang.Object, so its Handle is read
			// without a cast; a plain .NET exception cannot be passed here, only a Java Throwable
			// wrapper.
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.StaticMethods.InvokeVoidMethod ("reportError.(Ljava/lang/Throwable;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportError' and count(parameter)=2 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/Throwable;I)V", "")]
		public static unsafe void ReportError (global::Java.Lang.Throwable p0, int p1)
		{
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The int rides alongside the throwable as a primitive JNI argument, selecting the
			// two-parameter reportError overload.
			__args [1] = new XAJavaInterop.JniArgumentValue (p1);
			_members.StaticMethods.InvokeVoidMethod ("reportError.(Ljava/lang/Throwable;I)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='reportMetric' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("reportMetric", "(Ljava/lang/String;J)V", "")]
		public static unsafe void ReportMetric (string p0, long p1)
		{
			// The metric name is marshalled as a local reference, while the long value in the
			// second slot is passed by value.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("reportMetric.(Ljava/lang/String;J)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='restartAgent' and count(parameter)=0]"
		[global::Android.Runtime.Register ("restartAgent", "()V", "")]
		public static unsafe void RestartAgent ()
		{
			// Takes no arguments, so the argument pointer is null.
			_members.StaticMethods.InvokeVoidMethod ("restartAgent.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='screenshotsBlocked' and count(parameter)=0]"
		[global::Android.Runtime.Register ("screenshotsBlocked", "()Z", "")]
		public static unsafe bool ScreenshotsBlocked ()
		{
			// The JNI boolean result is returned as a C# bool.
			return _members.StaticMethods.InvokeBooleanMethod ("screenshotsBlocked.()Z", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setUserData", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void SetUserData (string p0, string p1)
		{
			// Both strings become local references, and the finally block releases both, in
			// creation order.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("setUserData.(Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Boolean']]"
		[global::Android.Runtime.Register ("setUserDataBoolean", "(Ljava/lang/String;Ljava/lang/Boolean;)V", "")]
		public static unsafe void SetUserDataBoolean (string p0, global::Java.Lang.Boolean p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				// The value is a boxed Java Boolean rather than a primitive, so passing null is
				// possible and reaches Java as a null reference instead of false.
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataBoolean.(Ljava/lang/String;Ljava/lang/Boolean;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataDate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[global::Android.Runtime.Register ("setUserDataDate", "(Ljava/lang/String;Ljava/util/Date;)V", "")]
		public static unsafe void SetUserDataDate (string p0, global::Java.Util.Date p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				// A Java Date wrapper is passed by its handle; a null date becomes a zero handle.
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataDate.(Ljava/lang/String;Ljava/util/Date;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Double']]"
		[global::Android.Runtime.Register ("setUserDataDouble", "(Ljava/lang/String;Ljava/lang/Double;)V", "")]
		public static unsafe void SetUserDataDouble (string p0, global::Java.Lang.Double p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				// Boxed Java Double, passed by handle like the other typed user-data setters; null
				// reaches Java as null.
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataDouble.(Ljava/lang/String;Ljava/lang/Double;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='setUserDataLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Long']]"
		[global::Android.Runtime.Register ("setUserDataLong", "(Ljava/lang/String;Ljava/lang/Long;)V", "")]
		public static unsafe void SetUserDataLong (string p0, global::Java.Lang.Long p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				// Boxed Java Long, passed by handle; only the key string needs releasing
				// afterward.
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setUserDataLong.(Ljava/lang/String;Ljava/lang/Long;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='shutdownAgent' and count(parameter)=0]"
		[global::Android.Runtime.Register ("shutdownAgent", "()V", "")]
		public static unsafe void ShutdownAgent ()
		{
			// No arguments; the null argument pointer matches the ()V signature.
			_members.StaticMethods.InvokeVoidMethod ("shutdownAgent.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=1 and parameter[1][@type='com.alvirel.eumagent.runtime.AgentConfiguration']]"
		[global::Android.Runtime.Register ("start", "(Lcom/alvirel/eumagent/runtime/AgentConfiguration;)V", "")]
		public static unsafe void Start (global::AlviRel.Agent.Droid.Binding.AgentConfiguration p0)
		{
			XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
			// AgentConfiguration is a Java.Lang.Object wrapper, so its Handle is used directly and
			// no local reference needs cleanup.
			__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.StaticMethods.InvokeVoidMethod ("start.(Lcom/alvirel/eumagent/runtime/AgentConfiguration;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("start", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1)
		{
			// Only the string needs a new local reference; the Context already wraps a Java object
			// and is passed by its handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [2];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("start", "(Ljava/lang/String;Landroid/content/Context;Z)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, bool p2)
		{
			// Same as the two-argument Start plus a trailing boolean, which selects the (String,
			// Context, boolean) overload.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [3];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The boolean is the third argument, matching the Z at the end of the signature.
				__args [2] = new XAJavaInterop.JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Z)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("start", "(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, string p2)
		{
			// Two strings become local references here, and both are released in the finally block
			// below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [3];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new XAJavaInterop.JniArgumentValue (native_p2);
				// This key differs from the (String, Context, boolean) overload only in its third
				// type, String instead of Z, so the signature alone picks the right Java method.
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='start' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("start", "(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;Z)V", "")]
		public static unsafe void Start (string p0, global::Android.Content.Context p1, string p2, bool p3)
		{
			// The fullest Start overload: the two strings need local references, the Context
			// passes its handle, and the boolean is passed by value.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [4];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				__args [1] = new XAJavaInterop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new XAJavaInterop.JniArgumentValue (native_p2);
				// Fourth slot matches the trailing Z in the signature.
				__args [3] = new XAJavaInterop.JniArgumentValue (p3);
				_members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;Landroid/content/Context;Ljava/lang/String;Z)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startFromHybrid' and count(parameter)=3 and parameter[1][@type='com.alvirel.eumagent.runtime.AgentConfiguration'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startFromHybrid", "(Lcom/alvirel/eumagent/runtime/AgentConfiguration;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void StartFromHybrid (global::AlviRel.Agent.Droid.Binding.AgentConfiguration p0, string p1, string p2)
		{
			// The configuration is passed by handle, so only the two strings are turned into local
			// references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [3];
				// A null configuration becomes a zero handle, reaching Java as null.
				__args [0] = new XAJavaInterop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new XAJavaInterop.JniArgumentValue (native_p1);
				__args [2] = new XAJavaInterop.JniArgumentValue (native_p2);
				_members.StaticMethods.InvokeVoidMethod ("startFromHybrid.(Lcom/alvirel/eumagent/runtime/AgentConfiguration;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startNextSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startNextSession", "()V", "")]
		public static unsafe void StartNextSession ()
		{
			// No arguments; the null argument pointer matches ()V.
			_members.StaticMethods.InvokeVoidMethod ("startNextSession.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startSessionFrame' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startSessionFrame", "(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/SessionFrame;", "")]
		public static unsafe global::AlviRel.Agent.Droid.Binding.ISessionFrame StartSessionFrame (string p0)
		{
			// The frame name becomes a local reference released in the finally block after the
			// wrapper has been built.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("startSessionFrame.(Ljava/lang/String;)Lcom/alvirel/eumagent/runtime/SessionFrame;", __args);
				// The returned reference is handed to the ISessionFrame wrapper before the finally
				// block runs, so releasing the name string cannot affect the result.
				return global::Java.Lang.Object.GetObject<global::AlviRel.Agent.Droid.Binding.ISessionFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='startTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startTimer", "(Ljava/lang/String;)V", "")]
		public static unsafe void StartTimer (string p0)
		{
			// Only the name string is sent to Java.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("startTimer.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='stopTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("stopTimer", "(Ljava/lang/String;)V", "")]
		public static unsafe void StopTimer (string p0)
		{
			// Uses the same one-string marshalling as StartTimer, with the stopTimer key.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				XAJavaInterop.JniArgumentValue* __args = stackalloc XAJavaInterop.JniArgumentValue [1];
				__args [0] = new XAJavaInterop.JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("stopTimer.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='takeScreenshot' and count(parameter)=0]"
		[global::Android.Runtime.Register ("takeScreenshot", "()V", "")]
		public static unsafe void TakeScreenshot ()
		{
			// No arguments and no result; the null argument pointer matches ()V.
			_members.StaticMethods.InvokeVoidMethod ("takeScreenshot.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvirel.eumagent.runtime']/class[@name='Instrumentation']/method[@name='unblockScreenshots' and count(parameter)=0]"
		[global::Android.Runtime.Register ("unblockScreenshots", "()V", "")]
		public static unsafe void UnblockScreenshots ()
		{
			// No arguments and no result, like BlockScreenshots; ScreenshotsBlocked reads back the
			// Java-side state.
			_members.StaticMethods.InvokeVoidMethod ("unblockScreenshots.()V", null);
		}
	}
}
