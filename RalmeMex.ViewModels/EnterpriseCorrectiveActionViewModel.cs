/*
 * Shows an in-app web page for either a training link or an enterprise corrective-action link,
 * depending on which key the navigation parameters carry. OnNavigatingTo runs first: it copies the
 * Power BI settings and sets a translated title. OnNavigatedTo then calls LoadWebview, which takes
 * the URL from the service configuration only while the device is connected and otherwise shows an
 * offline message. The page that is current after navigation is remembered so that Destroy can
 * hand it back to the navigation service.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Plugin.BLE.Abstractions.Contracts;
using Xamarin.Forms;
using System;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;
using Bratero.CustomerAuditApplication.Enum;

namespace RalmeMex.ViewModels
{
    public class EnterpriseCorrectiveActionViewModel : BaseViewModel, IEnterpriseCorrectiveActionViewModel
    {
        /// <summary>
        /// The constructor only stores the navigation service and hides the tab view; all content
        /// is set later by the navigation callbacks.
        /// </summary>
        public EnterpriseCorrectiveActionViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
            ShowTabView = false;
        }

        private string _sourceUrl;
        private string _title;
        private bool _UsePowerBiJavaScript;
        private bool _BackIconVisible = true;
        /// <summary>
        /// Starts as an empty string rather than null, so bound views get a string even if no
        /// "PowerBiData" parameter ever arrives.
        /// </summary>
        private string _PowerBiData = string.Empty;
        /// <summary>
        /// Receives the raw "SourceUrl" navigation parameter; the bound SourceUrl property is set
        /// separately by LoadWebview from the service configuration.
        /// </summary>
        private string Sourcedata = string.Empty;
        private bool _isOfflineMessageVisible;

        /// <summary>
        /// Stays null until OnNavigatedTo runs, so Destroy does nothing when navigation never
        /// completed.
        /// </summary>
        private Page currentPage = null;

        public string SourceUrl
        {
            get { return _sourceUrl; }
            set
            {
                SetProperty(ref _sourceUrl, value);
            }
        }
        /// <summary>
        /// Unlike the SetProperty-based properties, this setter raises a change notification even
        /// when the value is unchanged.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }
        public bool BackIconVisible
        {
            get { return _BackIconVisible; }
            set
            {
                _BackIconVisible = value;
                RaisePropertyChanged("BackIconVisible");
            }
        }
        public bool UsePowerBiJavaScript
        {
            get
            {
                return _UsePowerBiJavaScript;
            }
            set
            {
                SetProperty(ref _UsePowerBiJavaScript, value);
            }
        }
        public string PowerBiData
        {
            get
            {
                return _PowerBiData;
            }
            set
            {
                SetProperty(ref _PowerBiData, value);
            }
        }
        public bool IsOfflineMessageVisible { get => _isOfflineMessageVisible; set => SetProperty(ref _isOfflineMessageVisible, value); }
        /// <summary>
        /// A parameter that is absent leaves the previous value. If both "Training" and
        /// "CorrectiveAction" are present, the training title wins.
        /// </summary>
        public override void OnNavigatingTo(Prism.Navigation.INavigationParameters parameters)
        {
            if (parameters.ContainsKey("SourceUrl"))
            {
                Sourcedata = Convert.ToString(parameters["SourceUrl"]);
            }
            if (parameters.ContainsKey("UsePowerBiJavaScript"))
            {
                UsePowerBiJavaScript = Convert.ToBoolean(parameters["UsePowerBiJavaScript"]);
            }
            if (parameters.ContainsKey("PowerBiData"))
            {
                PowerBiData = Convert.ToString(parameters["PowerBiData"]);
            }
            if (parameters.ContainsKey("Training"))
            {
                Title = AppConfig.Translate.GetValue("LOBSTER_INC_TEXT");
            }
            else if (parameters.ContainsKey("CorrectiveAction"))
            {
                Title = AppConfig.Translate.GetValue("MANAGERHOME_ACCORDIAN_TITLE_CRITICALITEM");
            }
        }

        public override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            // The URL is chosen before the log call, so the event records the new SourceUrl rather
            // than the previous one.
            LoadWebview(parameters);
            Utility.APPDLOGSendEvent("WebViewModel", "OnNavigatedTo", parameters, SourceUrl);
            currentPage = Prism.Common.PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        public void LoadWebview(Prism.Navigation.INavigationParameters parameters)
        {
            // When offline, SourceUrl keeps whatever value it had before, and only the offline
            // message changes.
            if (AppConfig.AppConnectivityState == NetworkStates.ConnectedToNetwork)
            {
                IsOfflineMessageVisible = false;
                // With no service configuration, no URL is set, but the offline message stays
                // hidden because the device is connected.
                if (AppConfig.ServiceConfig != null)
                {
                    if (parameters.ContainsKey("Training"))
                    {                        
                        SourceUrl = AppConfig.ServiceConfig.LobsterInkUrl;
                    }
                    else if (parameters.ContainsKey("CorrectiveAction"))
                    {
                        SourceUrl = AppConfig.ServiceConfig.EnterpriseCorrectiveActionUrl;
                        // This replaces the translated title from OnNavigatingTo with the title of
                        // the page that is now on screen.
                        Page page = Prism.Common.PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);
                        Title = page.Title;
                    }
                }
            }
            else
            {
                IsOfflineMessageVisible = true;
            }
        }
        /// <summary>
        /// Removes only the page captured in OnNavigatedTo; the view model's own fields are left as
        /// they are.
        /// </summary>
        public override void Destroy()
        {
            if (currentPage != null)
                NavigationService.DestroyPage(currentPage);
        }
    }
}
