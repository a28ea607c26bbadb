/*
 * Declares a Java callback interface that extends the device update handler, so an implementer
 * gets that handler's success and error calls plus two warning callbacks. The Register attributes
 * map each method to its Java name, signature and invoker type.
 */
using System;
using Android.Runtime;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device;

namespace Com.Jalvavia.Platform.Mobile.Push.Sumosdk {
	[Register ("com/jalvavia/platform/mobile/push/sumosdk/SumoChargeHandler", "", "Com.Jalvavia.Platform.Mobile.Push.Sumosdk.ISumoChargeHandlerInvoker")]
	public interface ISumoChargeHandler : Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device.ISumoDeviceUpdateHandler, IJavaObject {

		[Register ("onGooglePlayServicesWarning", "(I)V", "GetOnGooglePlayServicesWarning_IHandler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.ISumoChargeHandlerInvoker, SumoPlugIn")]
		void OnGooglePlayServicesWarning (int p0);

		[Register ("onWarning", "(ILjava/lang/String;)V", "GetOnWarning_ILjava_lang_String_Handler:Com.Jalvavia.Platform.Mobile.Push.Sumosdk.ISumoChargeHandlerInvoker, SumoPlugIn")]
		void OnWarning (int p0, string p1);

	}
}
