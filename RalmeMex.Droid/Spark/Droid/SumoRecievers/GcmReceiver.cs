/*
 * Broadcast receiver for Sumo pushes delivered through GCM, limited to senders holding the C2DM
 * send permission. After the SDK base receiver handles the intent, it parses the intent extras
 * into a SumoNotification and passes it to SumoNotificationService.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification;
using Newtonsoft.Json;
using Spark.Droid.Services;
using SQLite;
using Prism.Ioc;
using RalmeMex.Models;
using RalmeMex.Interfaces.Services;
using Prism;

namespace Spark.Droid.SumoRecievers
{
    [BroadcastReceiver(Exported = true, Enabled = true, Name = "com.bratero.apps.spark.GcmReceiver", Permission = "com.google.android.c2dm.permission.SEND")]
    public class GcmReceiver : SumoReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);

            SumoNotification message = SumoNotification.ParseGCMNotification(intent.Extras);

            SumoNotificationService service = new SumoNotificationService(context);
            service.ProcessSumoMessage(message);
        }
    }
}
