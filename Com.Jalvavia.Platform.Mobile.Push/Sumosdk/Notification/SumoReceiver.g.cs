using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']"
	[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoReceiver", DoNotGenerateAcw=true)]
	public class SumoReceiver : global::Android.Content.BroadcastReceiver {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/class[@name='BroadcastData']"
		[global::Android.Runtime.Register ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoReceiver$BroadcastData", DoNotGenerateAcw=true)]
		public class BroadcastData : global::Java.Lang.Object {


			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/class[@name='BroadcastData']/method[@name='getContext' and count(parameter)=0]"
			public virtual unsafe global::Android.Content.Context Context {
				[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
				get {
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getContext.()Landroid/content/Context;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getContext;
#pragma warning disable 0169
			static Delegate GetGetContextHandler ()
			{
				if (cb_getContext == null)
					cb_getContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContext);
				return cb_getContext;
			}

			static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver.BroadcastData __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver.BroadcastData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Context);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/class[@name='BroadcastData']/method[@name='getNotification' and count(parameter)=0]"
			public virtual unsafe global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification Notification {
				[global::Android.Runtime.Register ("getNotification", "()Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;", "GetGetNotificationHandler")]
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getNotification.()Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_getNotification;
#pragma warning disable 0169
			static Delegate GetGetNotificationHandler ()
			{
				if (cb_getNotification == null)
					cb_getNotification = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotification);
				return cb_getNotification;
			}

			static IntPtr n_GetNotification (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver.BroadcastData __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver.BroadcastData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Notification);
			}
#pragma warning restore 0169

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/class[@name='BroadcastData']/constructor[@name='SumoReceiver.BroadcastData' and count(parameter)=3 and parameter[1][@type='com.jalvavia.platform.mobile.push.sumosdk.notification.SumoReceiver'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='com.jalvavia.platform.mobile.push.sumosdk.notification.SumoNotification']]"
			[Register (".ctor", "(Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoReceiver;Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V", "")]
			public unsafe BroadcastData (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver __self, global::Android.Content.Context p1, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V";
				if (Handle != IntPtr.Zero)
					return;

				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__self == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}


			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoReceiver$BroadcastData", typeof (global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver.BroadcastData));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			internal new static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected BroadcastData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		static Delegate cb_handleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_;
#pragma warning disable 0169
		static Delegate GetHandleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_Handler ()
		{
			if (cb_handleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ == null)
				cb_handleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_);
			return cb_handleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_;
		}

		static void n_HandleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.HandleDataInBackground (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/method[@name='handleDataInBackground' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.notification.SumoNotification']]"
		[global::Android.Runtime.Register ("handleDataInBackground", "(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V", "GetHandleDataInBackground_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_Handler")]
		protected virtual unsafe void HandleDataInBackground (global::Android.Content.Context p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("handleDataInBackground.(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V", this, __args);
		}

		static Delegate cb_handlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_;
#pragma warning disable 0169
		static Delegate GetHandlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_Handler ()
		{
			if (cb_handlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ == null)
				cb_handlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_HandlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_);
			return cb_handlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_;
		}

		static void n_HandlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification p1 = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.HandlePush (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/method[@name='handlePush' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.jalvavia.platform.mobile.push.sumosdk.notification.SumoNotification']]"
		[global::Android.Runtime.Register ("handlePush", "(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V", "GetHandlePush_Landroid_content_Context_Lcom_jalvavia_platform_mobile_push_sumosdk_notification_SumoNotification_Handler")]
		protected virtual unsafe void HandlePush (global::Android.Content.Context p0, global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoNotification p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("handlePush.(Landroid/content/Context;Lcom/jalvavia/platform/mobile/push/sumosdk/notification/SumoNotification;)V", this, __args);
		}

		static Delegate cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
#pragma warning disable 0169
		static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
			return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		}

		static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver __this = global::Java.Lang.Object.GetObject<global::Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification.SumoReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnReceive (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onReceive.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvavia.platform.mobile.push.sumosdk.notification']/class[@name='SumoReceiver']/constructor[@name='SumoReceiver' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SumoReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvavia/platform/mobile/push/sumosdk/notification/SumoReceiver", typeof (SumoReceiver));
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

		protected SumoReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
