using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationTappedIntent']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotificationTappedIntent", DoNotGenerateAcw=true)]
	public class SumoNotificationTappedIntent : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationTappedIntent']/method[@name='getComponentType' and count(parameter)=0]"
		public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoComponentType ComponentType {
			[global::Android.Runtime.Register ("getComponentType", "()Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType;", "GetGetComponentTypeHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoComponentType> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getComponentType.()Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getComponentType;
#pragma warning disable 0169
		static Delegate GetGetComponentTypeHandler ()
		{
			if (cb_getComponentType == null)
				cb_getComponentType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetComponentType);
			return cb_getComponentType;
		}

		static IntPtr n_GetComponentType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotificationTappedIntent __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotificationTappedIntent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ComponentType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationTappedIntent']/method[@name='getIntent' and count(parameter)=0]"
		public virtual unsafe global::Android.Content.Intent Intent {
			[global::Android.Runtime.Register ("getIntent", "()Landroid/content/Intent;", "GetGetIntentHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getIntent.()Landroid/content/Intent;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getIntent;
#pragma warning disable 0169
		static Delegate GetGetIntentHandler ()
		{
			if (cb_getIntent == null)
				cb_getIntent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIntent);
			return cb_getIntent;
		}

		static IntPtr n_GetIntent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotificationTappedIntent __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotificationTappedIntent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Intent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoNotificationTappedIntent']/constructor[@name='SumoNotificationTappedIntent' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.notification.SumoComponentType']]"
		[Register (".ctor", "(Landroid/content/Intent;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType;)V", "")]
		public unsafe SumoNotificationTappedIntent (global::Android.Content.Intent p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoComponentType p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Intent;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Intent;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoComponentType;)V", this, __args);
		}


		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotificationTappedIntent", typeof (SumoNotificationTappedIntent));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SumoNotificationTappedIntent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
