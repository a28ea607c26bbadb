using System;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.Views;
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
        public void ArrivedNotificationIsListedAndOpenedAsRead()
        {
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/NotificationsPage").Wait();
            var viewModel = Assert.IsAssignableFrom<INotificationsViewModel>(_app.CurrentPage.BindingContext);
            var service = _app.Resolve<INotificationService>();

            var pushed = new Notification { MessageId = 7, MessageIdentifier = Guid.NewGuid().ToString(), MessageTitle = "Cooler 2 warm", MessageText = "Check cooler 2", MessageDateTime = DateTime.Now };
            service.NewNotificationArrived(pushed).Wait();
            Assert.True(AppFixture.WaitFor(() => viewModel.Notifications.Any(n => n.MessageIdentifier == pushed.MessageIdentifier)));
            Assert.True(((RalmeMex.ViewModels.NotificationsViewModel)viewModel).IsNotificationsVisible);

            var listed = viewModel.Notifications.First(n => n.MessageIdentifier == pushed.MessageIdentifier);
            viewModel.LoadSelectedNotificationItem(listed).Wait();

            Assert.IsType<NotificationDetailsPage>(_app.CurrentPage);
            Assert.True(service.GetAllNotifications().Result.Single(n => n.MessageIdentifier == pushed.MessageIdentifier).IsRead);
            Assert.Contains(service.GetAllNotificationsActionLog().Result, log => log.NotificationMessageId == pushed.MessageIdentifier);
        }
    }
}
