/*
 * Code-behind for an alert listing the titles of high-priority notifications. The constructor sets
 * translated labels and builds the message from titles run through INotificationDetailsViewModel.
 * Tapping the view button stores the first notification in the application properties, pops the
 * top modal page if there is one, and then asks INotificationsViewModel to load that notification.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Ioc;

using RalmeMex.Common.Core;

using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Entities;
using Notification = RalmeMex.Models.Notification;
using RalmeMex.Interfaces;
using RalmeMex.Common;
using RalmeMex.Models;

namespace RalmeMex.Views
{
    /// <summary>
    /// Notification alert page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationAlertPage : ContentPage
    {
        /// <summary>
        /// The notifications shown in the alert.
        /// </summary>
        private List<Notification> _notifications = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationAlertPage"/> class.
        /// </summary>
        /// <param name="notifications">Notifications.</param>
        public NotificationAlertPage(List<Notification> notifications)
        {
            InitializeComponent();
            lblTitle.Text = AppConfig.Translate.GetValue("NOTIFICATION_ALERT_HIGH_PRIORITY");
            btnView.Text = AppConfig.Translate.GetValue("NOTIFICATION_ALERT_BTN_VIEW");

            var notificationDetailsViewModel = Settings.Container.Resolve<INotificationDetailsViewModel>();
            // A null or empty list leaves the message label unchanged, and a null title falls back
            // to "New Message".
            if (notifications?.Count == 1)
            {
                lblMessage.Text = notificationDetailsViewModel.ProcessTextForTranslation(notifications[0].MessageTitle != null ? notifications[0].MessageTitle : "New Message");  
            }
            else if (notifications?.Count > 1)
            {
                foreach(Notification notification in notifications)
				{
                    lblMessage.Text = lblMessage.Text + notificationDetailsViewModel.ProcessTextForTranslation(notification.MessageTitle != null ? notification.MessageTitle : "New Message")+"\n";
                }

                // Drops the newline added after the last title: titles A and B build "A\nB\n",
                // which is trimmed to "A\nB".
                lblMessage.Text = lblMessage.Text.Substring(0, lblMessage.Text.Length - 1);
            }

            _notifications = notifications;
        }

        /// <summary>
        /// Ons the view tapped.
        /// </summary>
        /// <returns>The view tapped.</returns>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        async void OnViewTapped(object sender, System.EventArgs e)
        {
            // Stores the first notification under "LatestNotification" in the application-wide
            // properties dictionary.
            Application.Current.Properties["LatestNotification"] = _notifications[0];
            var notificationsViewModel = Settings.Container.Resolve<INotificationsViewModel>();

            var navigation = Application.Current.MainPage.Navigation;
            if (navigation != null)
            {
                // Pops one modal page, if any, before the selected notification is loaded.
                if (navigation.ModalStack.Count > 0)
                {
                    await navigation.PopModalAsync();
                }

                if (_notifications != null && _notifications.Count > 0)
                {
                    await notificationsViewModel.LoadSelectedNotificationItem(_notifications[0]);
                }
            }
        }

		protected override void OnAppearing()
		{
            base.OnAppearing();
		}
	}
}
