/*
 * Declares a Java callback interface for a device request: the implementer receives either OnError
 * with an integer code and a message, or OnSuccess with a device model object.
 */
using System;
using Android.Runtime;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device {
	[Register ("com/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceResponseHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandlerInvoker")]
	public interface ISumoDeviceResponseHandler : IJavaObject {

		[Register ("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandlerInvoker, SumoPlugIn")]
		void OnError (int p0, string p1);

		/// <summary>
		/// The JNI signature binds this to the Java onSuccess that takes the model SumoDevice
		/// class, so the device arrives as its managed wrapper type.
		/// </summary>
		[Register ("onSuccess", "(Lcom/jalvavia/platform/mobile/push/sumosdk/model/SumoDevice;)V", "GetOnSuccess_Lcom_jalvavia_platform_mobile_push_sumosdk_model_SumoDevice_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceResponseHandlerInvoker, SumoPlugIn")]
		void OnSuccess (Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model.SumoDevice p0);

	}
}
