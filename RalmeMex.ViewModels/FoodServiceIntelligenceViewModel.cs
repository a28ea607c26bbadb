/*
 * Shows the food-service intelligence web page inside the app and tracks how long it stays open.
 * OnNavigatingTo copies the Power BI settings and sets a translated title when the
 * "FoodServiceIntel" key is present. OnNavigatedTo then loads the configured URL (only while
 * connected), starts an instrumentation call and captures the current page. OnNavigatedFrom ends
 * that call, so the two callbacks must run in that order. Destroy releases the captured page.
 */
using AlviRel.Agent;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class FoodServiceIntelligenceViewModel : BaseViewModel, IFoodServiceIntelligenceViewModel
    {
        public FoodServiceIntelligenceViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
            ShowTabView = false;
        }

        private string _sourceUrl;
        private string _title;
        private bool _UsePowerBiJavaScript;
        private bool _BackIconVisible = true;
        private string _PowerBiData = string.Empty;
        /// <summary>
        /// Holds the raw "SourceUrl" navigation parameter; the bound SourceUrl property comes
        /// instead from the service configuration in LoadWebview.
        /// </summary>
        private string Sourcedata = string.Empty;
        /// <summary>
        /// Created in OnNavigatedTo and ended in OnNavigatedFrom; nothing else assigns it.
        /// </summary>
        private ICallTracker _alviRelCallTracker;
        private bool _isOfflineMessageVisible;

        /// <summary>
        /// Remains null until OnNavigatedTo, so Destroy does nothing before that point.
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
        /// This setter always raises a change notification, even for an unchanged value.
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
        /// A key that is missing leaves the existing property value untouched.
        /// </summary>
        public override void OnNavigatingTo(Prism.Navigation.INavigationParameters parameters)
        {
            if (parameters.ContainsKey("SourceUrl"))
            {
                Sourcedata = System.Convert.ToString(parameters["SourceUrl"]);
            }
            if (parameters.ContainsKey("UsePowerBiJavaScript"))
            {
                UsePowerBiJavaScript = System.Convert.ToBoolean(parameters["UsePowerBiJavaScript"]);
            }
            if (parameters.ContainsKey("PowerBiData"))
            {
                PowerBiData = System.Convert.ToString(parameters["PowerBiData"]);
            }
            if (parameters.ContainsKey("FoodServiceIntel"))
            {
                Title = AppConfig.Translate.GetValue("FOOD_SERVICE_INTEL_TEXT");
            }
        }

        public override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            LoadWebview(parameters);
            // LoadWebview has already run, so the tracked call carries the newly selected
            // SourceUrl.
            _alviRelCallTracker = Instrumentation.BeginCall("WebViewModel", "OnNavigatedTo", parameters, SourceUrl);
            currentPage = Prism.Common.PageUtilities.GetCurrentPage(Xamarin.Forms.Application.Current.MainPage);
            base.OnNavigatedTo(parameters);
        }
        public override void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            // Relies on the tracker created by OnNavigatedTo for this same view model.
            _alviRelCallTracker.ReportCallEnded();
            base.OnNavigatedFrom(parameters);
        }

        public void LoadWebview(Prism.Navigation.INavigationParameters parameters)
        {
            // While offline, only the message flag changes and the previous SourceUrl stays.
            if (AppConfig.AppConnectivityState == NetworkStates.ConnectedToNetwork)
            {
                IsOfflineMessageVisible = false;
                if (AppConfig.ServiceConfig != null)
                {
                    if (parameters.ContainsKey("FoodServiceIntel"))
                    {
                        SourceUrl = AppConfig.ServiceConfig.FoodServiceIntelUrl;
                        // The translated title set in OnNavigatingTo is overwritten here with the
                        // title of the page now on screen.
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

        public override void Destroy()
        {
            if (currentPage != null)
                NavigationService.DestroyPage(currentPage);
        }
    }
}
