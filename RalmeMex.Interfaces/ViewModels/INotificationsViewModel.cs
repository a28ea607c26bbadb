/*
 * Declares a notifications list view model. Its ObservableCollection raises change notifications
 * to bound views, and it offers async fetch, load and save of a selected notification, an unsynced
 * count held as a string with a badge flag, and a replaceable navigation service.
 */
using RalmeMex.Common;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface INotificationsViewModel
    {
        Notification SelectedNotificaiton { get; set; }

        ObservableCollection<Notification> Notifications { get; set; }
        void UpdateNavigationService(INavigationServiceExtension navigationService);
        Task GetAllNotifications();
        Task LoadSelectedNotificationItem(Notification selectedNotification);
        Task SaveNotificationItem(Notification selectedNotification);
        string UnsyncedCount { get; set; }
        bool ShowBadge { get; set; }
    }
}
