/*
 * Declares a Java callback interface for device updates that reports failure through OnError with
 * an integer code and a message, and success through OnSuccess with a Java UUID;
 * ISumoChargeHandler extends it.
 */
using System;
using Android.Runtime;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device {
	[Register ("com/jalvavia/platform/mobile/push/sumosdk/service/device/SumoDeviceUpdateHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandlerInvoker")]
	public interface ISumoDeviceUpdateHandler : IJavaObject {

		[Register ("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandlerInvoker, SumoPlugIn")]
		void OnError (int p0, string p1);

		/// <summary>
		/// The identifier stays a Java.Util.UUID here rather than a System.Guid.
		/// </summary>
		[Register ("onSuccess", "(Ljava/util/UUID;)V", "GetOnSuccess_Ljava_util_UUID_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandlerInvoker, SumoPlugIn")]
		void OnSuccess (Java.Util.UUID p0);

	}
}
