/*
 * Backs the page that shows one training item in a web view. OnNavigatingTo picks up the
 * DepartmentTrainingItem passed as "selectedItem", and OnNavigatedTo may switch the page to a
 * layout without tabs that shows a back icon. loadwebview then copies the item's title, URL, type
 * and embedded flag into bindable properties, reports the tap to App Center Analytics and the app
 * log, and sets the loading flag. The view hands its page in through GetCurrentPageLaunched, and
 * Destroy later uses that page to detach bindings and child views from the named web view and
 * grid.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class OnlineTrainingViewModel : BaseViewModel, IOnlineTrainingViewModel
    {
        private readonly IPageDialogService _dialogService;
        private string _title;
        private string _uritype;
        private string _uri;
        private string _fileName;
        private bool _isEmbeddedResource;
        private bool _isWebViewLoading;
        private string _hideTab;
        private bool _showBackIcon;
        /// <summary>
        /// First page passed to GetCurrentPageLaunched; it stays null until the view calls that
        /// method, and while it is null Destroy does nothing.
        /// </summary>
        private Page currentpage;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }
        public string Uritype
        {
            get
            {
                return _uritype;
            }
            set
            {
                _uritype = value;
                RaisePropertyChanged("Uritype");
            }
        }
        public string Uri
        {
            get
            {
                return _uri;
            }
            set
            {
                _uri = value;
                RaisePropertyChanged("Uri");
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }
        public bool IsEmbeddedResource
        {
            get
            {
                return _isEmbeddedResource;
            }
            set
            {
                _isEmbeddedResource = value;
                RaisePropertyChanged("IsEmbeddedResource");
            }
        }
        /// <summary>
        /// Set to true at the end of each loadwebview call and back to false only when that call
        /// finds no Uri; nothing else in this class changes it.
        /// </summary>
        public bool IsWebViewLoading
        {
            get
            {
                return _isWebViewLoading;
            }
            set
            {
                _isWebViewLoading = value;
                RaisePropertyChanged("IsWebViewLoading");
            }
        }
        public string HideTab
        {
            get
            {
                return _hideTab;
            }
            set
            {
                _hideTab = value;
                RaisePropertyChanged("HideTab");
            }
        }

        public bool ShowBackIcon
        {
            get
            {
                return _showBackIcon;
            }
            set
            {
                _showBackIcon = value;
                RaisePropertyChanged("ShowBackIcon");
            }
        }
        
        /// <summary>
        /// Set from the "selectedItem" navigation parameter. When it is null, loadwebview skips
        /// copying and logging and only updates the loading flag.
        /// </summary>
        public DepartmentTrainingItem TrainingItem { get; set; }
        public OnlineTrainingViewModel(INavigationServiceExtension navigationService, IPageDialogService dialogService)
        {
            NavigationService = navigationService;
            _dialogService = dialogService;

        }
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            try
            {
                // A missing key leaves TrainingItem unchanged, and a value of another type makes
                // it null because of the as cast.
                if (parameters.ContainsKey("selectedItem"))
                {
                    TrainingItem = parameters["selectedItem"] as DepartmentTrainingItem;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged under this class and method name, the user sees the
                // translated training error alert, and the busy indicator is cleared.
                ex.Log(GetType().FullName, nameof(OnNavigatingTo));
                DisplayAlertMessage();
                IsActivityInProgress = false;
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("hidetabs"))
            {
                HideTab = parameters["hidetabs"] as string;
                
                // Only the exact string "1" switches to the stand-alone layout. Any other value is
                // stored in HideTab but leaves the tab view, toolbar and back icon as they were.
                if (HideTab == "1")
                {
                    ShowTabView = false;
                    IsTopCustomToolBarVisible = false;
                    ShowBackIcon = true;
                }
            }
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        /// <summary>
        /// Keeps only the first page it receives and ignores later calls, so Destroy always works
        /// on that first page.
        /// </summary>
        public void GetCurrentPageLaunched(Page aPage)
        {
            if(currentpage == null)
            {
                currentpage = aPage;
            }
        }

        /// <summary>
        /// Releases the page's named controls. The web view loses its source, style, cookie,
        /// background and context bindings, and the grid loses its bindings and every child.
        /// </summary>
        public override void Destroy()
        {
            if(currentpage!= null)
            {
                object contents = currentpage;
                if (contents != null)
                {
                    // Only a ContentPage is searched for the named controls; any other page just
                    // has its own binding context binding removed.
                    if (contents is ContentPage)
                    {

                        WebView customWebView = ((ContentPage)contents).FindByName("customWebView") as WebView;
                        if(customWebView != null)
                        {
                            customWebView.RemoveBinding(WebView.SourceProperty);
                            customWebView.RemoveBinding(VisualElement.StyleProperty);
                            customWebView.RemoveBinding(BindableObject.BindingContextProperty);
                            customWebView.RemoveBinding(WebView.CookiesProperty);
                            customWebView.RemoveBinding(VisualElement.BackgroundProperty);
                            customWebView.BindingContext = null;
                        }

                        Grid OnlineTrainingMainGrid = ((ContentPage)contents).FindByName("OnlineTrainingMainGrid") as Grid;
                        if(OnlineTrainingMainGrid != null)
                        {
                            OnlineTrainingMainGrid.RemoveBinding(BindableObject.BindingContextProperty);
                            OnlineTrainingMainGrid.RemoveBinding(VisualElement.BackgroundProperty);
                            OnlineTrainingMainGrid.RemoveBinding(VisualElement.StyleProperty);
                            // Walks from the last child down, so each Remove leaves the indexes
                            // still to visit unchanged; with 3 children it removes index 2, then
                            // 1, then 0.
                            for(int i = OnlineTrainingMainGrid.Children.Count - 1; i >= 0; i--)
                            {
                                OnlineTrainingMainGrid.Children[i].BindingContext = null;
                                OnlineTrainingMainGrid.Children.Remove(OnlineTrainingMainGrid.Children[i]);
                            }
                            OnlineTrainingMainGrid.BindingContext = null;
                        }

                    }
                    (contents as Page).RemoveBinding(BindableObject.BindingContextProperty);
                }
            }
        }

        /// <summary>
        /// Shows the training-open error with translated title, body and button text through the
        /// Prism dialog service.
        /// </summary>
        private async void DisplayAlertMessage()
        {
            string headerMessage = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_ALERT_TITLE");
            string bodyMessage = AppConfig.Translate.GetValue("TRAINING_OPEN_ERROR_MESSAGE");
            string okMessage = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_OK");
            await _dialogService.DisplayAlertAsync(headerMessage, bodyMessage, okMessage);
        }
        private void OnDisappearing()
        {
        }
        /// <summary>
        /// Copies the training item into the bound properties that drive the web view, then logs
        /// the tap. FileName is only a readable label: name "Safety" and ID 7 give "Training Item
        /// Name : Safety and Training ID: 7".
        /// </summary>
        public void loadwebview()
        {
            if (TrainingItem != null)
            {
                Title = TrainingItem.TrainingPageTitle;
                IsEmbeddedResource = TrainingItem.IsEmbeddedResource;
                FileName = string.Format("Training Item Name : {0} and Training ID: {1}", TrainingItem.TrainingName, TrainingItem.TrainingId);
                Uritype = TrainingItem.TrainingType;
                this.Uri = TrainingItem.TrainingUrl;

                // Event properties for App Center combine user and device settings with the values
                // just copied, so those assignments must come first.
                Dictionary<string, string> parameters = new Dictionary<string, string>
                {
                    { "UserId", _platformSettings.UserName },
                    { "Environment", _platformSettings.Environment },
                    { "AppVersion", Common.Core.Settings.AppVersion },
                    { "Role", Common.Core.Settings.UserRole },
                    { "Store ", Common.Core.Settings.AssignedStoreName },
                    { "DeviceId", _platformSettings.DeviceId },
                    { "AppName", _platformSettings.MobileApplication.ToString() },
                    { "Training Area",  TrainingItem?.Area },
                    { "Training Description",  TrainingItem?.TrainingDescription },
                    { "Training Title",  Title },
                    { "Training Uri Type",  Uritype },
                    { "Training Uri",  Uri },
                    { "Is Embedded Resource",  IsEmbeddedResource.ToString() },
                    { "Training File Name",  FileName }

                };
                Analytics.TrackEvent(
                    "Online Training Material Tapped",
                    parameters
                    );
                parameters?.Clear();
                parameters = null;

                // Also records the selection in the app's own event log, with the item name and
                // ID.
                Utility.APPDLOGSendEvent("Item Selected -", "Online Training Screen - Training Item - " + TrainingItem.TrainingName + " - " + TrainingItem.TrainingId.ToString());
            }
            // The loading flag is raised on every call and dropped at once when there is no URL,
            // so an empty or null Uri never leaves the page in a loading state.
            IsWebViewLoading = true;
            if (string.IsNullOrEmpty(Uri))
            {
                IsWebViewLoading = false;
            }

        }
    }
}
