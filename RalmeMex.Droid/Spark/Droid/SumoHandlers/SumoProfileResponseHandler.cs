/*
 * Receives profile results from the Sumo SDK. Errors are written to the Android error log with
 * this class's tag, and a successful profile is only assigned to a local variable.
 */
using Android.Util;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Profile;


namespace Spark.Droid.SumoHandlers
{
    class SumoProfileResponseHandler : Java.Lang.Object, ISumoProfileResponseHandler
    {
        public const string TAG = "SumoProfileResponseHandler";

        public void OnError(int httpStatusCode, string errorMessage)
        {
            Log.Error(TAG, errorMessage);
        }

        public void OnSuccess(SumoProfile profile)
        {
            SumoProfile response = profile;
        }
    }
}
