/*
 * Broadcast receiver for Sumo pushes delivered over MQTT. After the SDK base handling, it parses
 * the intent extras as an MQTT notification and sends it through the same SumoNotificationService
 * path that GCM messages use.
 */
using Android.Content;
using Com.Jalvavia.Platform.Mobile.Push.Sumosdk.Notification;
using Spark.Droid.Services;

namespace Spark.Droid.SumoRecievers
{
    [BroadcastReceiver(Exported = true, Enabled = true, Name = "com.bratero.apps.spark.MQTTReceiver")]
    public class MQTTReceiver : SumoReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);
            SumoNotification message = SumoNotification.ParseMQTTNotification(intent.Extras);
            SumoNotificationService service = new SumoNotificationService(context);
            service.ProcessSumoMessage(message);
        }
    }
}
