/*
 * Receives message lists from the Sumo SDK. Errors are written to the Android error log under this
 * class's tag, while a successful list is only held in a local variable and not used further.
 */
using Android.Util;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Model;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Service.Message;
using Java.Util;
using System.Collections.Generic;

namespace Spark.Droid.SumoHandlers
{
    class SumoMessagesResponseHandler : Java.Lang.Object, ISumoMessagesResponseHandler
    {
        public const string TAG = "SumoMessagesResponseHandler";

        public void OnError(int httpStatusCode, string errorMessage)
        {
            Log.Error(TAG, errorMessage);
        }
                
        public void OnSuccess(IList<SumoMessage> messages)
        {
            IList<SumoMessage> response = messages;
        }
    }
}
