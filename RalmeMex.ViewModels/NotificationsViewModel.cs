/*
 * Loads notifications from the notification service into an observable list and reloads them each
 * time the service raises NotificationChanged. Each time the list is replaced or an item is
 * opened, UpdateVisibility recomputes three flags from that list and the connectivity state: the
 * offline notice, the list view and the unread dot. Opening an item marks it read, saves it, logs
 * a read action on first open only, and then navigates to the details page with the item as a
 * parameter.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Navigation;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// View model for the notification list. One shared instance also feeds the page header: the
    /// unsynced-checklist badge and the unread-notification dot.
    /// </summary>
    public class NotificationsViewModel : BaseViewModel, INotificationsViewModel
    {
        private readonly INotificationService _notificationService;
        private ObservableCollection<Notification> _notifications = new ObservableCollection<Notification>();
        private Notification _selectedNotificaiton;
        private string _unsyncedCount;
        private bool _showBadge;
        private bool _notificationViewVisible = true;
        private bool _offlineMessageVisible;
        private bool _isNotificationsVisible;

        /// <summary>
        /// The event handler is an async lambda with nothing awaiting it. GetAllNotifications
        /// catches and logs its own exceptions, so a failed reload does not escape the event.
        /// </summary>
        public NotificationsViewModel(INavigationServiceExtension navigationService, INotificationService notificationService) : base()
        {
            NavigationService = navigationService;
            _notificationService = notificationService;
            // The service raises this after a push is stored; the list is read again.
            _notificationService.NotificationChanged += async (sender, e) => await GetAllNotifications();
        }

        public ObservableCollection<Notification> Notifications
        {
            get => _notifications;
            set
            {
                // Assigning null stores an empty collection, so the Count and Any calls in
                // UpdateVisibility never see null. UpdateVisibility runs on every assignment, even
                // when SetProperty finds the same reference and raises nothing.
                SetProperty(ref _notifications, value ?? new ObservableCollection<Notification>());
                UpdateVisibility();
            }
        }

        public Notification SelectedNotificaiton
        {
            get => _selectedNotificaiton;
            set => SetProperty(ref _selectedNotificaiton, value);
        }

        public string UnsyncedCount
        {
            get => _unsyncedCount;
            set => SetProperty(ref _unsyncedCount, value);
        }

        public bool ShowBadge
        {
            get => _showBadge;
            set => SetProperty(ref _showBadge, value);
        }

        public bool NotificationViewVisible
        {
            get => _notificationViewVisible;
            set => SetProperty(ref _notificationViewVisible, value);
        }

        public bool OfflineMessageVisible
        {
            get => _offlineMessageVisible;
            set => SetProperty(ref _offlineMessageVisible, value);
        }

        /// <summary>
        /// True while any notification is unread; drives the dot beside the menu icon.
        /// </summary>
        public bool IsNotificationsVisible
        {
            get => _isNotificationsVisible;
            set => SetProperty(ref _isNotificationsVisible, value);
        }

        public void UpdateNavigationService(INavigationServiceExtension navigationService)
        {
            // Passing null keeps the current service. This lets each page that shows this view
            // model hand over its own navigation service.
            if (navigationService != null)
            {
                NavigationService = navigationService;
            }
        }

        /// <summary>
        /// Reads the stored notifications, newest first as the service returns them.
        /// </summary>
        public async Task GetAllNotifications()
        {
            try
            {
                var notifications = await _notificationService.GetAllNotifications();
                // A null result becomes an empty list. Building a new collection goes through the
                // setter, so the flags are recomputed: offline with nothing stored shows the
                // offline notice.
                Notifications = new ObservableCollection<Notification>(notifications ?? Enumerable.Empty<Notification>());
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(GetAllNotifications));
            }
        }

        /// <summary>
        /// Marks the notification read (saving it and logging the read action the first time) and
        /// opens its details page.
        /// </summary>
        public async Task LoadSelectedNotificationItem(Notification selectedNotification)
        {
            if (selectedNotification == null)
            {
                return;
            }

            try
            {
                SelectedNotificaiton = selectedNotification;
                // Only the first open writes anything. IsRead is set before saving so the stored
                // row is read, and opening an item that is already read skips both the save and
                // the log.
                if (!selectedNotification.IsRead)
                {
                    selectedNotification.IsRead = true;
                    await SaveNotificationItem(selectedNotification);

                    NotificationActionLog notificationActionLog = new NotificationActionLog();
                    notificationActionLog.NotificationMessageId = selectedNotification.MessageIdentifier;
                    notificationActionLog.LocationIdentifier = DeviceConfigurationsManager.Configuration.LocationId;
                    notificationActionLog.User = AppConfig.LoggedInUser;
                    notificationActionLog.Action = NotificationAction.Read.ToString();
                    notificationActionLog.ActionTimestamp = DateTime.Now;
                    await _notificationService.SaveNotificationActionLog(notificationActionLog);
                }
                // IsRead changed on an item inside the existing collection, which the setter
                // cannot see, so the flags are recomputed here. Opening the last unread item
                // clears the dot.
                UpdateVisibility();

                var parameters = new NavigationParameters();
                parameters.Add("selectedNotification", selectedNotification);
                // The details page receives the item under the key "selectedNotification".
                await NavigationService.NavigateAsync("NotificationDetailsPage", parameters, false);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(LoadSelectedNotificationItem));
            }
        }

        public async Task SaveNotificationItem(Notification selectedNotification)
        {
            await _notificationService.SaveNotification(selectedNotification);
        }

        /// <summary>
        /// Offline with nothing stored shows the offline notice instead of the empty list.
        /// </summary>
        private void UpdateVisibility()
        {
            // Online with no notifications shows the empty list, not the notice. Offline with
            // three stored notifications shows the list. Only offline with zero stored shows the
            // notice.
            OfflineMessageVisible = AppConfig.AppConnectivityState != NetworkStates.Online && Notifications.Count == 0;
            NotificationViewVisible = !OfflineMessageVisible;
            // An empty list gives false, so the dot is hidden.
            IsNotificationsVisible = Notifications.Any(n => !n.IsRead);
        }
    }
}
