/*
 * Exposes the Java class's build constants as C# constants and wraps that class so managed code
 * can create or receive instances. Every peer property and the constructor go through one static
 * member table keyed by the JNI class name.
 */
using System;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Android.Sumosdk {
	[Register ("com/jalvavia/platform/mobile/push/android/sumosdk/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.jalvavia.platform.mobile.push.android.sumosdk";

		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		[Register ("DEBUG")]
		public const bool Debug = false;

		[Register ("FLAVOR")]
		public const string Flavor = "";

		[Register ("VERSION_CODE")]
		public const int VersionCode = 1;

		[Register ("VERSION_NAME")]
		public const string VersionName = "1.0";
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object already backs this peer, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			// Start the Java constructor, adopt its local reference as this object's handle, then
			// finish binding; the handle must be set before finishing.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Shared by all instances; class_ref, ThresholdClass and ThresholdType all read the Java
		/// class from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/jalvavia/platform/mobile/push/android/sumosdk/BuildConfig", typeof (BuildConfig));
	}
}
