/*
 * Each time the page appears, it reloads notifications through the view model taken from its
 * binding context and clears the list selection. Tapping a notification stores it in the
 * application properties, then asks the view model to load it.
 */
using RalmeMex.Interfaces.ViewModels;
using System;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class NotificationsPage : BaseContentPage
    {
        INotificationsViewModel viewModel = null;

        public NotificationsPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            // Cached on the first appearance, so the binding context must already hold an
            // INotificationsViewModel by then.
            viewModel = viewModel ?? (INotificationsViewModel)this.BindingContext;
            await viewModel.GetAllNotifications();
            viewModel.SelectedNotificaiton = null;                                  //For deselecting notificaiton item.
            lvNotifications.SelectedItem = null;                                    //For deselecting notificaiton item.
            base.OnAppearing();
        }
       private async void NotificationItemTapped(object sender, ItemTappedEventArgs e)
        {
            Models.Notification notification = e.Item as Models.Notification;

            // Taps on items that are not notifications are ignored.
            if (notification != null)
            {
                Application.Current.Properties["LatestNotification"] = notification;
                // This casts the binding context again rather than using the cached field.
                await ((INotificationsViewModel)this.BindingContext).LoadSelectedNotificationItem(notification);
            }
        }
    }
}
