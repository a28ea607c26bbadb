/*
 * Shows one notification, lets the user dismiss or delete it, and prepares its text for display.
 * OnNavigatingTo takes the "selectedNotification" navigation parameter and passes it to Reload.
 * Reload resolves "{Resource:...}" placeholders through the translation service and, when the
 * notification carries RTM details, fills temperature placeholders in the selected scale. Reload
 * overwrites MessageTitle and MessageText on the passed object itself before exposing it through
 * SelectedNotificaiton. Deleting removes the notification through the notification service, saves
 * a delete action log and navigates back.
 */
using System;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class NotificationDetailsViewModel : BaseViewModel, INotificationDetailsViewModel
    {
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Set only by Reload; the property setter raises PropertyChanged on every assignment,
        /// using the literal property name.
        /// </summary>
        private Notification _selectedNotificaiton;
        private string _title;
        private bool _isRtmDateTimeVisible;
        public Notification SelectedNotificaiton
        {
            get
            {
                return _selectedNotificaiton;
            }
            set
            {
                _selectedNotificaiton = value;
                RaisePropertyChanged("SelectedNotificaiton");
            }
        }
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public bool IsRtmDateTimeVisible
        {
            get { return _isRtmDateTimeVisible; }
            set { SetProperty(ref _isRtmDateTimeVisible, value); }
        }

        /// <summary>
        /// The command is created on first read and then reused; the setter lets a caller replace
        /// it.
        /// </summary>
        private DelegateCommand _okCommand;
        public DelegateCommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand(OnOkClick);
                }
                return _okCommand;
            }
            set
            {
                _okCommand = value;
            }
        }

        private DelegateCommand _deleteCommand;
        public DelegateCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new DelegateCommand(OnDeleteClick);
                }
                return _deleteCommand;
            }
            set
            {
                _deleteCommand = value;
            }
        }
        public NotificationDetailsViewModel(INavigationServiceExtension navigationService, INotificationService notificationService) : base()
        {
            NavigationService = navigationService;
            this._notificationService = notificationService;
        }

        /// <summary>
        /// Goes back without changing or logging anything about the notification.
        /// </summary>
        public async void OnOkClick()
        {
            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// The steps run in this order: delete, send an event, build and save the action log, then
        /// go back. An exception at any step is logged and the rest are skipped. For example, if
        /// saving the log fails, the notification is already deleted but the page stays open.
        /// </summary>
        public async void OnDeleteClick()
        {
            try
            {
                await _notificationService.DeleteNotification(SelectedNotificaiton);
                Utility.APPDLOGSendEvent("Item Selected -", "Notification Details Screen - Notification Deleted - " + SelectedNotificaiton.MessageTitle);
                NotificationActionLog notificationActionLog = new NotificationActionLog();
                // This value is replaced below depending on the platform, so it only matters if
                // that block changes.
                notificationActionLog.NotificationMessageId = SelectedNotificaiton.MessageIdentifier;
                notificationActionLog.LocationIdentifier = DeviceConfigurationsManager.Configuration.LocationId;
                notificationActionLog.User = AppConfig.LoggedInUser;
                notificationActionLog.Action = NotificationAction.Delete.ToString();
                notificationActionLog.ActionTimestamp = DateTime.Now;
                
                // Android keeps MessageIdentifier; every other platform stores the string form of
                // MessageId instead.
                if (Device.RuntimePlatform == Device.Android)
                {
                    notificationActionLog.NotificationMessageId = SelectedNotificaiton.MessageIdentifier;
                }
                else
                {
                    notificationActionLog.NotificationMessageId = SelectedNotificaiton.MessageId.ToString();
                }
                // Saved after the deletion, so the log records an action that has already been
                // applied.
                await _notificationService.SaveNotificationActionLog(notificationActionLog);
                await NavigationService.GoBackAsync();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnDeleteClick));
            }
        }

        /// <summary>
        /// messageText is a format string: {0} is the temperature, {1} the minimum and {2} the
        /// maximum, and each value is followed by a unit letter and a space. The stored values are
        /// Celsius. In the Celsius branch, Temperature 3.5, no minimum and maximum 5 give "3.5C ",
        /// "-C " and "5C ".
        /// </summary>
        public string ProcessRTMMessage(RtmDetails rtmDetails, string messageText)
        {
            if (RalmeMex.Common.Core.Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                // In Fahrenheit mode, a missing temperature returns the message text unformatted.
                if (!rtmDetails.Temperature.HasValue)
                {
                    return messageText;
                }

                // The temperature and thresholds are converted and then rounded to two decimal
                // places; a missing threshold becomes "-F ".
                double Temperature = System.Math.Round(
                                     TemperatureConversionHelper.CelsiusToFahrenheit(rtmDetails.Temperature.Value), 2);
                double? ThresholdMin = null;
                if (rtmDetails.ThresholdMinimum.HasValue)
                {
                    double ThresholdNinResult = TemperatureConversionHelper.CelsiusToFahrenheit(
                        rtmDetails.ThresholdMinimum.Value);
                    ThresholdMin = System.Math.Round(ThresholdNinResult, 2);
                }
                double? ThresholdMax = null;
                if (rtmDetails.ThresholdMaximum.HasValue)
                {
                    double ThresholdMaxResult = TemperatureConversionHelper.CelsiusToFahrenheit(
                        rtmDetails.ThresholdMaximum.Value);
                    ThresholdMax = System.Math.Round(ThresholdMaxResult, 2);
                }

                if (!string.IsNullOrEmpty(messageText))
                {
                    return string.Format(messageText,
                                         Temperature.ToString() + "F ",
                                         ThresholdMin == null ? "-F " : ThresholdMin.ToString() + "F ",
                                         ThresholdMax == null ? "-F " : ThresholdMax.ToString() + "F "
                                        );
                }
                // In Fahrenheit mode, a null or empty message gives null rather than an empty
                // string.
                return null;
            }
            else
            {
                // No conversion or rounding happens here; a null Temperature gives just "C ",
                // because a null nullable value formats as an empty string.
                return string.Format(messageText,
                                     rtmDetails.Temperature.ToString() + "C ",
                                     rtmDetails.ThresholdMinimum == null ? "-C " : rtmDetails.ThresholdMinimum.ToString() + "C ",
                                     rtmDetails.ThresholdMaximum == null ? "-C " : rtmDetails.ThresholdMaximum.ToString() + "C "
                                    );
            }

        }

        /// <summary>
        /// Null or empty input returns an empty string. Text that has the form "{Resource:KEY}"
        /// after trimming is replaced by the translation of KEY. Anything else, or an empty
        /// translation, returns the original untrimmed text.
        /// </summary>
        public string ProcessTextForTranslation(string text)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }
            result = text;
            try
            {
                text = text.Trim();
                if (text.StartsWith("{Resource:") && text.EndsWith("}"))
                {
                    int length = "{Resource:".Length;
                    text = text.Remove(0, length);
                    // EndsWith has already guaranteed that the last character is '}', so this
                    // removes exactly the closing brace, leaving the key.
                    text = text.Remove(text.LastIndexOf('}'), 1);
                    var translatedText = AppConfig.Translate.GetValue(text);
                    // An empty translation keeps the original text, so the raw placeholder is
                    // shown rather than a blank.
                    if (!string.IsNullOrEmpty(translatedText))
                    {
                        result = translatedText;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(ProcessTextForTranslation));
            }
            return result;
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // The notification is loaded into the view model before the base navigation handler
            // runs.
            Notification selectedNotification = parameters["selectedNotification"] as Notification;
            Utility.APPDLOGSendEvent("Item Selected -", "Notification Details Screen - Notification Selected - " + selectedNotification.MessageTitle);
            Reload(selectedNotification);
            base.OnNavigatingTo(parameters);
        }

        public void Reload(Notification selectedNotification)
        {
            if (selectedNotification != null)
            {
                // A null title falls back to the NEW_MESSAGE translation, which is then also
                // passed through placeholder resolution.
                selectedNotification.MessageTitle = ProcessTextForTranslation(selectedNotification.MessageTitle ?? AppConfig.Translate.GetValue("NEW_MESSAGE"));
                Title = selectedNotification.MessageTitle;

                string messageText = ProcessTextForTranslation(selectedNotification.MessageText);

                // MessageText is replaced by the translated text, formatted with temperatures for RTM notifications.
                if (selectedNotification.RtmDetail != null)
                {
                    selectedNotification.MessageText = ProcessRTMMessage(selectedNotification.RtmDetail, messageText);
                }
                else
                {
                    selectedNotification.MessageText = messageText;
                }

                SelectedNotificaiton = selectedNotification;
                // The visibility follows the notification's IsRtmNotification flag, not whether
                // RtmDetail is present.
                IsRtmDateTimeVisible = SelectedNotificaiton.IsRtmNotification;
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

    }
}
