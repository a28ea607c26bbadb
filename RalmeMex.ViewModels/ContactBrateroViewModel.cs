/*
 * Builds the contact screen's list of options from device configuration flags and acts on the
 * option the user picks. The constructor calls SetContactList, which adds up to three items
 * (email, phone, in-store service) and stores the support and service-request URLs. It then
 * enables the options only if at least one item was added, and hides the separator of the last
 * item. Assigning SelectedContactBrateroViewItem raises change notification and then dispatches on
 * the item's contact type. Email and service items open "WebViewPage" with their stored URL when
 * the app is online, and the phone item launches a tel: URI.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// View model of the contact screen.
    /// </summary>
    public class ContactBrateroViewModel : BaseViewModel, IContactBrateroViewModel
    {
        #region Private Properties
        protected readonly Interfaces.Services.IDeviceConfigurationsService _deviceConfigurationService;

        /// <summary>
        /// Instance of ContactBrateroViewItem list.
        /// </summary>
        private List<ContactBrateroViewItem> _contactList;

        /// <summary>
        /// Instance of selected ContactBrateroViewItem.
        /// </summary>
        private ContactBrateroViewItem _selectedContactBrateroViewItem;
        /// <summary>
        /// Backing field for ContactOptionsEnabled; the constructor sets it to true exactly when
        /// SetContactList added at least one item.
        /// </summary>
        private bool _contactOptionsEnabled;

        /// <summary>
        /// Gets and sets the instance of ContactBrateroViewItem list.
        /// </summary>
        #endregion
        public List<ContactBrateroViewItem> ContactList
        {
            get { return _contactList; }
            set
            {
                _contactList = value;
                // Only replacing the whole list raises a notification. List<T> reports no
                // additions, so items added with Add after this setter runs are not announced by
                // it.
                RaisePropertyChanged("ContactList");
            }
        }

        /// <summary>
        /// Gets and sets the instance of selected ContactBrateroViewItem.
        /// </summary>
        public ContactBrateroViewItem SelectedContactBrateroViewItem
        {
            get { return _selectedContactBrateroViewItem; }
            set
            {
                // The field is stored and announced before the handler runs. The handler is async
                // void, so this setter returns before any navigation or dialer launch finishes,
                // and handler exceptions do not reach the caller.
                _selectedContactBrateroViewItem = value;
                RaisePropertyChanged("SelectedContactBrateroViewItem");
                OnContactBrateroViewItemSelected(SelectedContactBrateroViewItem);
            }
        }
        /// <summary>
        /// Bound state telling the view whether any contact option exists; set once in the
        /// constructor from the list count.
        /// </summary>
        public bool ContactOptionsEnabled
        {
            get { return _contactOptionsEnabled; }
            set
            {
                _contactOptionsEnabled = value;
                RaisePropertyChanged("ContactOptionsEnabled");

            }
        }
        /// <summary>
        /// gets and sets the Instance of Support Url
        /// </summary>
        /// <value>
        /// The Instance of Support Url
        /// </value>
        public string SupportUrl { get; set; }
        /// <summary>
        /// gets and sets the Instance of Service Request Url
        /// </summary>
        /// <value>
        /// The Instance of Service Request Url
        /// </value>
        public string ServiceRequestUrl { get; set; }
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="navigationService">Instance of navigation service.</param>
        public ContactBrateroViewModel(INavigationServiceExtension navigationService)
        {
            // The navigation service must be assigned before any selection can reach
            // OnContactBrateroViewItemSelected, which uses it for the web view pages.
            NavigationService = navigationService;
            SetContactList();
            // Example: if only EnablePhoneNumber is true, the list holds one item, Count is 1,
            // options are enabled, and that phone item loses its separator.
            ContactOptionsEnabled = ContactList.Count != 0;
            if (ContactOptionsEnabled)
            {
                // LastOrDefault cannot return null here, because the Count check above guarantees
                // at least one item.
                ContactList.LastOrDefault().IsSeparatorVisible = false;
            }
        }

        /// <summary>
        /// Method to set ContactBrateroViewItem.
        /// </summary>
        private void SetContactList()
        {
            // Items are added in a fixed order (email, phone, service). That order is the display
            // order and decides which item counts as last for separator hiding.
            ContactList = new List<ContactBrateroViewItem>();

            if (DeviceConfigurationsManager.Configuration.EnableSendUsMessageCheckbox)
            {
                ContactList.Add(new ContactBrateroViewItem
                {
                    ContactType = ContactBrateroViewItem.ContactTypeValues.EMAIL,
                    IconFile = "Contact_mail.png",
                    IsActive = true,
                    Title = AppConfig.Translate.GetValue("CONTACT_TXT_EMAIL_TITLE"),
                    SubTitle = AppConfig.Translate.GetValue("CONTACT_TXT_EMAIL_ITEM"),
                    SubTitle2 = null,
                    IsSeparatorVisible = true
                });
                // SupportUrl is set only when the email item is enabled. Otherwise it stays unset,
                // and an email selection could not happen anyway because the item is absent.
                SupportUrl = DeviceConfigurationsManager.Configuration.SendUsMessageUrl;
            }
            if (DeviceConfigurationsManager.Configuration.EnablePhoneNumber)
            {
                ContactList.Add(new ContactBrateroViewItem
                {
                    ContactType = ContactBrateroViewItem.ContactTypeValues.PHONE,
                    IconFile = "Contact_phone.png",
                    IsActive = true,
                    Title = AppConfig.Translate.GetValue("CONTACT_TXT_PHONE_TITLE"),
                    SubTitle = DeviceConfigurationsManager.Configuration.PhoneNumberId + " " + DeviceConfigurationsManager.Configuration.PhoneNumber,
                    SubTitle2 = null,
                    IsSeparatorVisible = true
                });
            }

            if (DeviceConfigurationsManager.Configuration.EnableInStoreService)
            {
                ContactList.Add(new ContactBrateroViewItem
                {
                    ContactType = ContactBrateroViewItem.ContactTypeValues.SERVICE,
                    IconFile = "Contact_service.png",
                    IsActive = true,
                    Title = AppConfig.Translate.GetValue("CONTACT_TXT_SERVICE_TITLE"),
                    SubTitle = AppConfig.Translate.GetValue("CONTACT_TXT_SERVICE_ITEM"),
                    SubTitle2 = null,
                    IsSeparatorVisible = true
                });
                // Unlike SupportUrl, this URL comes from _platformSettings rather than the device
                // configuration.
                ServiceRequestUrl = _platformSettings.ServiceRequestUrl;
            }
        }

        /// <summary>
        /// Method to perform action according to contact type of selected ContactBrateroViewItem.
        /// </summary>
        /// <param name="viewitem">Selected ContactBrateroViewItem.</param>
        private async void OnContactBrateroViewItemSelected(ContactBrateroViewItem viewitem)
        {
            // A null selection does nothing, so clearing the selected item triggers no action.
            if (viewitem != null)
            {
                switch (viewitem.ContactType)
                {
                    case ContactBrateroViewItem.ContactTypeValues.EMAIL:
                            Utility.APPDLOGSendEvent("Item Selected -", "Contact Us Screen - Message Support");
                            // Navigation needs both a non-empty URL and the Online state. An empty
                            // URL and offline mode both lead to the same offline toast.
                            if (!string.IsNullOrEmpty(SupportUrl) && AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.Online)
                            {
                                
                                NavigationParameters navigationParams = new NavigationParameters();
                                // The page receives the target address under the "SourceUrl" key.
                                navigationParams.Add("SourceUrl", SupportUrl);
                                await NavigationService.NavigateAsync("WebViewPage", navigationParams, false);
                            }
                            else
                            {
                                _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                            }
                            break;

                    // Same flow as the email case, but with ServiceRequestUrl and a different
                    // analytics event.
                    case ContactBrateroViewItem.ContactTypeValues.SERVICE:
                            Utility.APPDLOGSendEvent("Item Selected -", "Contact Us Screen - Request Service");
                            if (!string.IsNullOrEmpty(ServiceRequestUrl) && AppConfig.AppConnectivityState == Bratero.CustomerAuditApplication.Enum.NetworkStates.Online)
                            {

                                NavigationParameters navigationParams = new NavigationParameters();
                                navigationParams.Add("SourceUrl", ServiceRequestUrl);
                                await NavigationService.NavigateAsync("WebViewPage", navigationParams, false);
                            }
                            else
                            {
                                // The toast text is the offline message even when the cause is a
                                // missing service URL.
                                _noConnectivityMessageService.NoConnectivityToastMessage(AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"));
                            }          
                           break;

                    case ContactBrateroViewItem.ContactTypeValues.PHONE:
                        Utility.APPDLOGSendEvent("Item Selected -", "Contact Us Screen - Call Support");
                        try
                        {
                            // With the null-conditional operators, a null Configuration adds empty
                            // strings, so the URI becomes just "tel:" instead of throwing a null
                            // reference error here.
                            Uri uri = new Uri("tel:" + DeviceConfigurationsManager.Configuration?.PhoneNumberId + DeviceConfigurationsManager.Configuration?.PhoneNumber);
                            if (uri != null)
                            {
                                await Launcher.OpenAsync(uri);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, whether building the URI or opening the dialer, is
                            // logged with this type's full name and the method name before the
                            // user is told.
                            ex.Log(this.GetType().FullName, "OnContactBrateroViewItemSelected");
                            // The same access-denied alert is shown whatever the exception was,
                            // using the app's translated title, message and OK button.
                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("PHONEACCESSDENIEDMESSAGE"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Records a screen-entry analytics event before the base class handles the navigation
        /// parameters.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Contact Us Screen");
            base.OnNavigatedTo(parameters);
        }
        /// <summary>
        /// Adds nothing to the base behaviour; leaving the screen is not logged.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
    }
}
