// Stands in for Android.App.NotificationManager: a notification is shown as a line on the text screen.
using System;
using Android.Content;

namespace Android.App
{
    public class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager FromContext(Context context) => (NotificationManager)context.GetSystemService(Context.NotificationService);

        public void Notify(int id, Notification notification)
        {
            Console.WriteLine($"[notification] {notification.Title}: {notification.Text}");
        }
    }
}
