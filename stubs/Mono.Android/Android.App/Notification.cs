// Stands in for Android.App.Notification: a notification as its builder made it.
using Android.Content;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public string Title { get; private set; }

        public string Text { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            /// <summary>
            /// The icon is ignored here, while Android rejects a notification that has no valid
            /// small icon.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel) => this;

            public Notification Build() => _notification;
        }
    }
}
