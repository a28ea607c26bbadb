/*
 * Two tests feed push payloads to the Android receivers through the "customData" intent extra, as
 * the platform would deliver them. The first sends a well-formed message through GcmReceiver and
 * follows it: listed unread, marked read on opening, and removed after delete from the details
 * page. The second sends one payload with a non-numeric MessageId through MQTTReceiver and one
 * that is not JSON through GcmReceiver, and expects the stored count unchanged.
 */
using System;
using System.Linq;
using Android.Content;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Spark.Droid.SumoRecievers;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class NotificationsTests
    {
        private readonly AppFixture _app;

        public NotificationsTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void PushedMessageIsListedUnreadOpensAsReadAndIsDeleted()
        {
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/NotificationsPage").Wait();
            var viewModel = Assert.IsType<NotificationsViewModel>(_app.CurrentPage.BindingContext);
            var service = _app.Resolve<INotificationService>();
            // A fresh identifier picks this message out among those other tests may have stored.
            var identifier = Guid.NewGuid().ToString();

            new GcmReceiver().OnReceive(Android.App.Application.Context, new Intent().PutExtra("customData",
                "{\"MessageId\":\"41\",\"MessageIdentifier\":\"" + identifier + "\",\"MessageDateTime\":\"2026-03-02T08:15:00\",\"MessageTitle\":\"Cooler 2 is warm\",\"MessagePriority\":\"1\",\"MessageText\":\"Move the stock\"}"));
            Assert.True(AppFixture.WaitFor(() => viewModel.Notifications.Any(n => n.MessageIdentifier == identifier)), "not listed");
            var listed = viewModel.Notifications.First(n => n.MessageIdentifier == identifier);
            Assert.False(listed.IsRead);
            Assert.True(AppFixture.WaitFor(() => viewModel.IsNotificationsVisible), "list not shown");

            // Opening the item is awaited directly; read state is then checked in the service's
            // store, not on the listed item.
            viewModel.LoadSelectedNotificationItem(listed).Wait();
            var details = Assert.IsType<NotificationDetailsViewModel>(Assert.IsType<NotificationDetailsPage>(_app.CurrentPage).BindingContext);
            Assert.True(service.GetAllNotifications().Result.Single(n => n.MessageIdentifier == identifier).IsRead);

            details.DeleteCommand.Execute();
            // Delete must both close the details page and remove the message from the service's
            // list.
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is NotificationsPage), "details stayed open");
            Assert.DoesNotContain(service.GetAllNotifications().Result, n => n.MessageIdentifier == identifier);
        }

        [Fact]
        public void IllFormedPushMessagesAreDropped()
        {
            var service = _app.Resolve<INotificationService>();
            // The count is taken first, so messages from other tests do not affect the check.
            var before = service.GetAllNotifications().Result.Count;

            // MessageId is not a number here, so the parse is expected to fail and drop the
            // message.
            new MQTTReceiver().OnReceive(Android.App.Application.Context, new Intent().PutExtra("customData", "{\"MessageId\":\"forty-one\",\"MessageTitle\":\"Cooler 2 is warm\"}"));
            // This payload is plain text, not JSON.
            new GcmReceiver().OnReceive(Android.App.Application.Context, new Intent().PutExtra("customData", "Cooler 2 is warm"));

            Assert.Equal(before, service.GetAllNotifications().Result.Count);
        }
    }
}
