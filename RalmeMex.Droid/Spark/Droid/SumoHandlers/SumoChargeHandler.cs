/*
 * Receives the result of a Sumo SDK device registration. Errors and warnings go to the Android
 * error log under one tag, and a successful registration stores the returned device UUID as the
 * app's push registration id.
 */
using Android.Util;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Device;
using Java.Util;
using RalmeMex.Common;
using System;
using Prism;


namespace Spark.Droid.SumoHandlers
{
    class SumoChargeHandler : Java.Lang.Object, ISumoChargeHandler
    {
        public const string TAG = "Sumo MessegeReceiver";

        public void OnError(int httpStatusCode, string errorMessage)
        {
            Log.Error(TAG, errorMessage);
        }

        /// <summary>
        /// Only the numeric code is logged, with no separator, e.g. "WarningCode2".
        /// </summary>
        public void OnGooglePlayServicesWarning(int p0)
        {
            Log.Error(TAG, "WarningCode" + p0);
        }

        public void OnSuccess(UUID deviceId)
        {
            AppConfig.PushNotificationRegisterationId = deviceId.ToString();
        }

        public void OnWarning(int httpStatusCode, string p1)
        {
            Log.Error(TAG, p1);
        }
    }
}
