/*
 * Declares a notification details view model with OK and delete commands, text processing for
 * RtmDetails messages and for translation, and a Reload that takes a Notification.
 */
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface INotificationDetailsViewModel
    {
        Notification SelectedNotificaiton { get; set; }

        DelegateCommand OkCommand { get; set; }
        DelegateCommand DeleteCommand { get; set; }

        string ProcessRTMMessage(RtmDetails rtmDetail, string message);
        string ProcessTextForTranslation(string message);
        void Reload(Notification notification);
    }
}
