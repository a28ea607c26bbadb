/*
 * Lets C# code use a Java class and eight enums nested in it by forwarding every property and
 * method through JNI. The outer type holds string constants and a constructor that allocates and
 * initializes a Java instance. Each nested type turns Java enum constants into static properties
 * and forwards Val, ValueOf and Values; NotificationStyles adds ForKey and ServiceRequests adds
 * ByVal. Each type owns one static JniPeerMembers, _members, which resolves its Java class and
 * caches field and method lookups, and every call goes through it. Java results arrive as local
 * references, which GetObject, GetString or GetArray wrap or copy and then release.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Store.Sumomqtt
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']"
	[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT", DoNotGenerateAcw=true)]
	public class SumoMQTT : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/field[@name='DEFAULT']"
		[Register ("DEFAULT")]
		public const string Default = (string) "default";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/field[@name='FORCE_SHOW']"
		[Register ("FORCE_SHOW")]
		public const string ForceShow = (string) "forceShowPushNotifications";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/field[@name='PackageName']"
		[Register ("PackageName")]
		public const string PackageName = (string) "com.jalvavia.store.sumomqtt";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/field[@name='SHARED_PREFS_NAME']"
		[Register ("SHARED_PREFS_NAME")]
		public const string SharedPrefsName = (string) "SumoMQTTPrefs";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/field[@name='ServiceClassName']"
		[Register ("ServiceClassName")]
		public const string ServiceClassName = (string) "com.jalvavia.store.sumomqtt.SumoMQTTService";

		/// <summary>
		/// Hands out the JNI class reference held by _members, which keeps it for the life of the
		/// type. Callers may use it for raw JNI calls but must not delete it, because every later
		/// lookup on this type depends on it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime reads this to find the member cache for this wrapper's Java class. Every
		/// instance returns the same static object, so the field and method IDs cached there are
		/// shared by all instances.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType name the Java class and managed type this wrapper binds.
		/// The runtime compares an instance's actual type with ThresholdType to tell a plain
		/// SumoMQTT from a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type registered with _members, which is typeof(SumoMQTT). A subclass
		/// therefore still reports this type here, and that difference is what lets the runtime
		/// notice it is a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one handed back from a Java call, and
		/// creates no new Java object. The transfer argument says whether the wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected SumoMQTT (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The type initializer creates this once, before any static member of the class can run,
		/// so its place below the properties that read it does not matter. The string is the JNI
		/// class name with slashes; if it does not match the Java class, lookups fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT", typeof (SumoMQTT));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT']/constructor[@name='SumoMQTT' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SumoMQTT () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves the wrapper with no Java object attached. If a handle is
			// already present here, a Java object already backs this wrapper, for example when
			// Java created the object first, and returning early stops a second Java instance from
			// being made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java constructor that takes no arguments and returns void. It
			// must match the Java side exactly, or the constructor lookup fails.
			const string __id = "()V";
			// Passing the runtime type rather than typeof(SumoMQTT) lets a managed subclass get an
			// instance of its own Java peer class instead of the base Java class. This step only
			// allocates the object; the constructor runs later.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Ownership of the local reference passes to the wrapper here, and TransferLocalRef
			// turns it into a reference the wrapper keeps, so it must not be deleted separately.
			// The handle is set before the next step because that step runs the constructor on
			// this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object allocated above. The null argument list
			// matches the empty ()V signature.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions", DoNotGenerateAcw=true)]
		public sealed class BroadcastActions : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/field[@name='ActionTapped']"
			[Register ("ActionTapped")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions ActionTapped {
				get {
					// Reads the Java static field on every access; nothing is cached on the C#
					// side. The lookup key joins the Java field name and its JNI type descriptor
					// with a dot, and GetObject wraps the returned local reference and takes it
					// over.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions> (_members.StaticFields.GetObjectValue ("ActionTapped.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/field[@name='BackgroundPush']"
			[Register ("BackgroundPush")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions BackgroundPush {
				get {
					// Only the field name in the lookup key differs from ActionTapped. The Java
					// constant's name must match that key exactly, because the C# property name
					// plays no part in the lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions> (_members.StaticFields.GetObjectValue ("BackgroundPush.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/field[@name='NotificationTapped']"
			[Register ("NotificationTapped")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions NotificationTapped {
				get {
					// A Java enum constant is a single Java object, so every read returns a
					// wrapper for that same object, even though each read repeats the JNI field
					// access.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions> (_members.StaticFields.GetObjectValue ("NotificationTapped.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/field[@name='PushReceived']"
			[Register ("PushReceived")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions PushReceived {
				get {
					// If the Java enum stops declaring this constant, the failure shows up only
					// when this getter runs, not when the C# code builds.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions> (_members.StaticFields.GetObjectValue ("PushReceived.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Inside BroadcastActions the simple name class_ref resolves to this member,
					// so code here gets this enum's JNI class and not the one for SumoMQTT.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns this nested type's own cache, so calls on a BroadcastActions instance
				// look up members in the nested Java class and not in SumoMQTT.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Same handle as class_ref; the runtime reads it through the base class, while
				// class_ref is there for direct use within this assembly.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Since this class is sealed, the managed type here always equals the instance's
				// actual type, so this wrapper is never treated as a subclass.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the runtime and this assembly can wrap Java objects as
			/// BroadcastActions. C# code cannot add values, which keeps the set of constants as
			/// fixed as the Java enum.
			/// </summary>
			internal BroadcastActions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// JNI writes a nested class with a dollar sign between the outer and inner names; a
			/// dot in its place would make the class lookup fail.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions", typeof (BroadcastActions));
			/// <summary>
			/// Returns whatever string the Java getVal method gives for this constant. Java's
			/// valueOf matches the constant's declared name, not this value, so passing Val to
			/// ValueOf only works where the two happen to agree.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					// The method name and the JNI signature together form the lookup key, so a
					// Java method of the same name with other parameters or another return type
					// would not be found.
					const string __id = "getVal.()Ljava/lang/String;";
					// Dispatch is virtual, so if a Java constant declares its own body that
					// overrides getVal, that override is the one that runs. The null argument list
					// matches the empty parameter list in the signature.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, because of
					// TransferLocalRef, deletes the local reference. A null Java result becomes
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions ValueOf (string p0)
			{
				// Creates a Java string as a local reference that must be freed by hand. A null p0
				// yields a null reference, and Java's valueOf rejects that with a
				// NullPointerException.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One stack slot for the one Java parameter; stackalloc memory is released
					// when the method returns, so only the Java string needs explicit cleanup.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's valueOf for an enum matches the exact, case-sensitive constant name.
					// An unknown name makes Java throw IllegalArgumentException, which reaches C#
					// as an exception after the finally block has freed the string.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;", __args);
					// On success the returned local reference goes to GetObject, which wraps it
					// and takes it over; p0 is still freed below.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on success and on exception alike, so the local reference from
					// NewString is never left behind. JNI allows only a limited number of local
					// references per native frame, and leaked ones add up in long-running code.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastActions']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions[] Values ()
			{
				// No arguments are passed, so no stack slots or Java strings are needed and there
				// is nothing to free by hand.
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastActions;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Java's values returns a new array in declaration order, and GetArray copies it
				// into a new managed array of wrappers, so changing the returned array affects
				// neither Java nor later calls.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastActions));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys", DoNotGenerateAcw=true)]
		public sealed class BroadcastExtraKeys : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/field[@name='Notification']"
			[Register ("Notification")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys Notification {
				get {
					// Each access costs a JNI static-field read and a wrapper lookup; store the
					// result in a local variable when the same constant is needed many times in a
					// loop.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys> (_members.StaticFields.GetObjectValue ("Notification.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/field[@name='TargetApp']"
			[Register ("TargetApp")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys TargetApp {
				get {
					// As with every constant getter here, the string before the dot must equal the
					// Java field name, and the descriptor after it must name this enum's own Java
					// class.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys> (_members.StaticFields.GetObjectValue ("TargetApp.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/field[@name='TargetSubApp']"
			[Register ("TargetSubApp")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys TargetSubApp {
				get {
					// Java enum constants are created when the Java class initializes, so the
					// first read of any constant here may also trigger that initialization on the
					// Java side.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys> (_members.StaticFields.GetObjectValue ("TargetSubApp.Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Shadows the enclosing class's class_ref inside BroadcastExtraKeys, so code
					// in this type gets the JNI class of the nested enum.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns this type's own cache, so lookups made through an instance resolve
				// against the BroadcastExtraKeys Java class.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Returns the same handle as class_ref, read by the runtime through the base
				// class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Returns typeof(BroadcastExtraKeys); since the class is sealed, no instance ever
				// reports a different type.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps a constant returned from Java; it creates no Java
			/// object, so no new enum value can come from C#.
			/// </summary>
			internal BroadcastExtraKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The same static-cache pattern as the other nested types, keyed on the dollar-sign
			/// JNI name of this nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys", typeof (BroadcastExtraKeys));
			/// <summary>
			/// The Java getVal here returns a string, so the property copies it into a managed
			/// string; compare with ServiceRequests, where getVal returns an int.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					// Looked up by name plus signature on this type's cache; the first call
					// resolves the method ID and later calls reuse it.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The local reference is released as part of the copy, so the result needs no
					// cleanup.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys ValueOf (string p0)
			{
				// A null p0 is passed to Java as null, and Java's valueOf throws for it, so
				// callers that may hold null should check first.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Names are matched exactly: an input that differs from a constant name only
					// in case fails with IllegalArgumentException.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freeing the argument here, after the call, keeps it valid for the whole Java
					// call and still releases it on the exception path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.BroadcastExtraKeys']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$BroadcastExtraKeys;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Each call builds a fresh managed array; keep the result instead of calling
				// Values inside a loop.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.BroadcastExtraKeys));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys", DoNotGenerateAcw=true)]
		public sealed class NotificationActionExtraKeys : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/field[@name='Callback']"
			[Register ("Callback")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys Callback {
				get {
					// NotificationActionExtraKeys.Callback and NotificationActionFields.Callback
					// are constants of two different Java types even though their names match;
					// they are not interchangeable, and each type's ValueOf knows only its own
					// names.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys> (_members.StaticFields.GetObjectValue ("Callback.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/field[@name='Foreground']"
			[Register ("Foreground")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys Foreground {
				get {
					// Another constant whose name also appears in NotificationActionFields; the
					// lookup descriptor ties this one to NotificationActionExtraKeys.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys> (_members.StaticFields.GetObjectValue ("Foreground.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/field[@name='Notification']"
			[Register ("Notification")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys Notification {
				get {
					// The name Notification is also used in BroadcastExtraKeys, but this getter
					// reads the field of NotificationActionExtraKeys only.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys> (_members.StaticFields.GetObjectValue ("Notification.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/field[@name='NotificationId']"
			[Register ("NotificationId")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys NotificationId {
				get {
					// Reads the static field fresh on each access, as with every constant getter
					// in this document.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys> (_members.StaticFields.GetObjectValue ("NotificationId.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Inside this type the simple name class_ref means this member, so raw JNI
					// calls made here target the NotificationActionExtraKeys class.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns this type's static cache, shared by all of its instances.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Same handle as class_ref, exposed to the runtime through the base class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// The managed type registered for this Java class; the class is sealed, so it
				// always equals the instance's actual type.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal constructor for wrapping existing Java constants only; no new value can be
			/// made from C#.
			/// </summary>
			internal NotificationActionExtraKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The JNI name must match the nested Java class exactly, including the dollar sign.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys", typeof (NotificationActionExtraKeys));
			/// <summary>
			/// The Java string returned by getVal, which may differ from the constant's name; use
			/// the name, not this value, with ValueOf.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					// Virtual dispatch, so a constant that overrides getVal in its own Java body
					// is honoured.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// A null Java result becomes a null managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys ValueOf (string p0)
			{
				// Local reference that the finally block releases; null input becomes a null Java
				// argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Throws through to the caller when Java finds no constant with this exact
					// name.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the Java string whatever the outcome of the call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionExtraKeys']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionExtraKeys;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Wraps the Java array returned by values in a new managed array, in Java
				// declaration order.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionExtraKeys));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields", DoNotGenerateAcw=true)]
		public sealed class NotificationActionFields : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/field[@name='Callback']"
			[Register ("Callback")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields Callback {
				get {
					// Distinct from NotificationActionExtraKeys.Callback, because the descriptor
					// in the lookup key names NotificationActionFields.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields> (_members.StaticFields.GetObjectValue ("Callback.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/field[@name='Foreground']"
			[Register ("Foreground")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields Foreground {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields> (_members.StaticFields.GetObjectValue ("Foreground.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/field[@name='Icon']"
			[Register ("Icon")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields Icon {
				get {
					// Each read performs a JNI static-field access, so a caller that reads this
					// constant repeatedly pays that cost each time.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields> (_members.StaticFields.GetObjectValue ("Icon.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/field[@name='Title']"
			[Register ("Title")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields Title {
				get {
					// NotificationFields also declares a Title constant; the two are different
					// Java objects of different types.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields> (_members.StaticFields.GetObjectValue ("Title.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Gives this type's JNI class, not the enclosing class's, to code inside
					// NotificationActionFields.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// This type's member cache, the same object for every instance.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Mirrors class_ref for the runtime's use.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Always typeof(NotificationActionFields), since the class is sealed.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java constant; creates no Java object.
			/// </summary>
			internal NotificationActionFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static cache keyed on the nested JNI class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields", typeof (NotificationActionFields));
			/// <summary>
			/// getVal's string for this constant, copied into managed memory.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					// The first call resolves the method ID, and later calls reuse it from
					// _members.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields ValueOf (string p0)
			{
				// A null p0 leads to a NullPointerException from Java.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// An unknown or differently cased name leads to IllegalArgumentException from
					// Java.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Always frees the Java string created above.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationActionFields']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationActionFields;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// A new managed array on each call; modifying it does not affect Java.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationActionFields));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields", DoNotGenerateAcw=true)]
		public sealed class NotificationFields : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='ContentAvailable']"
			[Register ("ContentAvailable")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields ContentAvailable {
				get {
					// NotificationFields has the most constants of the nested types here, and each
					// getter follows the same read-and-wrap steps with its own field name.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("ContentAvailable.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='IconColor']"
			[Register ("IconColor")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields IconColor {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("IconColor.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='LEDColor']"
			[Register ("LEDColor")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields LEDColor {
				get {
					// The field name in the key is written exactly as Java declares it, including
					// the capital letters; any change in case breaks the lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("LEDColor.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='LargeIcon']"
			[Register ("LargeIcon")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields LargeIcon {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("LargeIcon.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Message']"
			[Register ("Message")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Message {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Message.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Picture']"
			[Register ("Picture")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Picture {
				get {
					// NotificationStyles also declares a Picture constant; the two belong to
					// different Java types and cannot be swapped for each other.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Picture.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Priority']"
			[Register ("Priority")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Priority {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Priority.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='SmallIcon']"
			[Register ("SmallIcon")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields SmallIcon {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("SmallIcon.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Sound']"
			[Register ("Sound")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Sound {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Sound.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Style']"
			[Register ("Style")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Style {
				get {
					// A constant named Style, distinct from the NotificationStyles type, though
					// the two may be used together.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Style.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='SummaryText']"
			[Register ("SummaryText")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields SummaryText {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("SummaryText.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Title']"
			[Register ("Title")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Title {
				get {
					// Same name as NotificationActionFields.Title, but the descriptor binds this
					// read to NotificationFields.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Title.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/field[@name='Vibration']"
			[Register ("Vibration")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields Vibration {
				get {
					// The last constant getter of NotificationFields; like the others it has no
					// C#-side caching.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (_members.StaticFields.GetObjectValue ("Vibration.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Within NotificationFields this member shadows the outer class_ref, so code
					// here uses this enum's JNI class.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the static member cache that every instance of this type shares.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Same handle as class_ref, read by the runtime.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// typeof(NotificationFields); the class is sealed, so no subclass ever appears
				// here.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// For wrapping constants that come back from Java; no Java object is created.
			/// </summary>
			internal NotificationFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// JNI class name of this nested enum, with its dollar sign.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields", typeof (NotificationFields));
			/// <summary>
			/// The string returned by Java getVal, not the constant name.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					// Virtual dispatch through the method ID cached in _members.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Copies the string and frees the local reference; a null result becomes null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields ValueOf (string p0)
			{
				// Java string for the name, freed in the finally block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java rejects a name that is not exactly one of this enum's constants.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the argument after the Java call returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationFields']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationFields;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// A managed copy of the constants in Java declaration order.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationFields));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles", DoNotGenerateAcw=true)]
		public sealed class NotificationStyles : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/field[@name='Default']"
			[Register ("Default")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles Default {
				get {
					// NotificationStyles.Default is a Java enum constant, not the string constant
					// SumoMQTT.Default; inside this nested type the simple name Default means this
					// property.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles> (_members.StaticFields.GetObjectValue ("Default.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/field[@name='Inbox']"
			[Register ("Inbox")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles Inbox {
				get {
					// Read from the Java static field on each access and wrapped by GetObject.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles> (_members.StaticFields.GetObjectValue ("Inbox.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/field[@name='Picture']"
			[Register ("Picture")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles Picture {
				get {
					// Different from NotificationFields.Picture, because the descriptor in the key
					// names NotificationStyles.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles> (_members.StaticFields.GetObjectValue ("Picture.Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Gives the NotificationStyles JNI class to code inside this type.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// This type's member cache, which ForKey also uses.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Mirrors class_ref for the runtime.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Always typeof(NotificationStyles), since the class is sealed.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps Java constants, including those returned by ForKey and ValueOf.
			/// </summary>
			internal NotificationStyles (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static cache keyed on this nested class's JNI name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles", typeof (NotificationStyles));
			/// <summary>
			/// The getVal string of this constant; ForKey, not ValueOf, is the method that takes a
			/// string other than the constant's name.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/method[@name='forKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("forKey", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles ForKey (string p0)
			{
				// The key string is freed in the finally block, as in ValueOf.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Unlike ValueOf, this calls a Java method of this enum, forKey, whose
					// matching rule and handling of an unmatched key are set in Java. The C# side
					// only passes the string and wraps the result, and a null Java result becomes
					// null.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("forKey.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the key string whether forKey returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles ValueOf (string p0)
			{
				// Same cleanup pattern as ForKey, but the Java method matches constant names
				// exactly.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Matches the declared constant name, so Default works here while a getVal
					// string would work only if it equals that name.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Always frees the name string.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.NotificationStyles']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$NotificationStyles;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns every style constant in Java declaration order as a new managed array.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.NotificationStyles));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$Permissions", DoNotGenerateAcw=true)]
		public sealed class Permissions : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/field[@name='NotificationTappedHandler']"
			[Register ("NotificationTappedHandler")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions NotificationTappedHandler {
				get {
					// Read from Java on every access; NotificationTappedHandler is one of this
					// enum's constants.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions> (_members.StaticFields.GetObjectValue ("NotificationTappedHandler.Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/field[@name='ReceivePush']"
			[Register ("ReceivePush")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions ReceivePush {
				get {
					// Each getter's key must name the Java field and this enum's descriptor
					// exactly.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions> (_members.StaticFields.GetObjectValue ("ReceivePush.Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/field[@name='StartMQTT']"
			[Register ("StartMQTT")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions StartMQTT {
				get {
					// The field name is StartMQTT, with its capital letters, as declared in Java.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions> (_members.StaticFields.GetObjectValue ("StartMQTT.Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Gives the Permissions JNI class to code inside this type.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// This type's static member cache, shared across instances.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Same handle as class_ref, used by the runtime.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Always typeof(Permissions); the class is sealed.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps existing Java constants; C# cannot create new ones.
			/// </summary>
			internal Permissions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static cache for the nested Permissions class, named with a dollar sign.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$Permissions", typeof (Permissions));
			/// <summary>
			/// Returns the Java getVal string for this constant; it is the value, not the name,
			/// that getVal returns.
			/// </summary>
			public unsafe string Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVal.()Ljava/lang/String;";
					// Virtual dispatch to getVal through the cached method ID.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Copies the string and releases the local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions ValueOf (string p0)
			{
				// Java string for the name, released in the finally block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Exact, case-sensitive match against the constant names declared in Java.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released whether valueOf returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.Permissions']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$Permissions;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// A new managed array each call, in Java declaration order.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.Permissions));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']"
		[global::Android.Runtime.Register ("com/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests", DoNotGenerateAcw=true)]
		public sealed class ServiceRequests : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='ChangeMissedMessageEnv']"
			[Register ("ChangeMissedMessageEnv")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests ChangeMissedMessageEnv {
				get {
					// The first constant getter of ServiceRequests, the only nested type here
					// whose Val is an int.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("ChangeMissedMessageEnv.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='DebugChangeEndpoint']"
			[Register ("DebugChangeEndpoint")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests DebugChangeEndpoint {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("DebugChangeEndpoint.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='GetDeviceToken']"
			[Register ("GetDeviceToken")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests GetDeviceToken {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("GetDeviceToken.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='GetTopics']"
			[Register ("GetTopics")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests GetTopics {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("GetTopics.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='SubscribeToTopics']"
			[Register ("SubscribeToTopics")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests SubscribeToTopics {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("SubscribeToTopics.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='Unknown']"
			[Register ("Unknown")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests Unknown {
				get {
					// Unknown is an ordinary constant of this enum; reading it involves no special
					// handling on the C# side.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/field[@name='UnsubscribeFromTopics']"
			[Register ("UnsubscribeFromTopics")]
			public static global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests UnsubscribeFromTopics {
				get {
					// As with every getter, the Java field is read fresh on each access.
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (_members.StaticFields.GetObjectValue ("UnsubscribeFromTopics.Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get {
					// Gives the ServiceRequests JNI class to code inside this type.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// This type's member cache, used by Val, ByVal, ValueOf and Values alike.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Mirrors class_ref for the runtime.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Always typeof(ServiceRequests), since the class is sealed.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps constants returned by ByVal, ValueOf or Values; creates no Java object.
			/// </summary>
			internal ServiceRequests (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Static cache keyed on the nested JNI class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests", typeof (ServiceRequests));
			/// <summary>
			/// Unlike the other nested types, the Java getVal here returns an int, so ByVal, not
			/// ValueOf, is the method that takes this number.
			/// </summary>
			public unsafe int Val {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/method[@name='getVal' and count(parameter)=0]"
				[Register ("getVal", "()I", "")]
				get {
					// The signature ends in I, a Java int; calling it with a string-returning
					// signature would fail the method lookup.
					const string __id = "getVal.()I";
					// The int comes straight back from JNI with no reference to release and no
					// string to copy.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/method[@name='byVal' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("byVal", "(I)Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests ByVal (int p0)
			{
				// Takes the number that Val returns, not a name. Java's byVal decides which
				// constant matches p0 and what happens when none does, and a null Java result
				// comes back as null.
				const string __id = "byVal.(I)Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;";
				// The int travels by value in this stack slot, so unlike ValueOf there is no Java
				// string to create or free and no try/finally.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A static call, so no instance is passed; the cached method ID is found by name
				// plus signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned constant and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests ValueOf (string p0)
			{
				// The name becomes a Java string here, so this path, unlike ByVal, needs the
				// try/finally cleanup.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Matches the declared constant name, for example UnsubscribeFromTopics, not
					// the int value.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java string whatever the result.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.store.sumomqtt']/class[@name='SumoMQTT.ServiceRequests']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;", "")]
			public static unsafe global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests[] Values ()
			{
				const string __id = "values.()[Lcom/jalvavia/store/sumomqtt/SumoMQTT$ServiceRequests;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns all request constants in Java declaration order as a new managed array.
				return (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Jalvavia.Store.Sumomqtt.SumoMQTT.ServiceRequests));
			}

		}

	}
}
