/*
 * Handles Sumo SDK device responses. Errors are logged under the fixed tag "Sumo MessegeReceiver",
 * not this class's TAG. A successful device is assigned to a local and otherwise unused.
 */
using Android.Util;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device;

namespace Spark.Droid.SumoHandlers
{
    class SumoDeviceResponseHandler : Java.Lang.Object, ISumoDeviceResponseHandler
    {
        public const string TAG = "SumoDeviceResponseHandler";

        public void OnError(int httpStatusCode, string errorMessage)
        {
            Log.Error("Sumo MessegeReceiver", errorMessage);
        }

        public void OnSuccess(SumoDevice device)
        {
            SumoDevice response = device;
        }
    }
}
