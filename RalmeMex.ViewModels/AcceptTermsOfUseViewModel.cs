/*
 * Drives the terms-of-use screen. On arrival it either resumes a login that paused for a timezone
 * mismatch or builds the PDF address from the API base plus the response URL. Page-navigation
 * callbacks turn CanReloadTerms on when the viewer leaves the terms file, and ReloadTerms brings
 * the file back. Accept asks the service to record acceptance; decline clears cookies and logs
 * out. Both go through NavigateBack, which picks the next page from the platform setting, the
 * IsSpark flag and the stored LoginURL.
 */
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class AcceptTermsOfUseViewModel : BaseViewModel, IAcceptTermsOfUseViewModel
    {
        /// <summary>
        /// Serves both as the viewer's file name and as the name OnPageNavigating compares against
        /// to tell whether the terms file is still showing.
        /// </summary>
        private const string FILENAME = "userterms.pdf";
        private readonly IAcceptTermsOfUseService _acceptTermsOfUseService;

        private string _acceptedDate;
        private string _termsUri;
        private string _uriType;
        private string _fileName;
        private bool _isTextModified;
        private bool _canReloadTerms;
        private readonly ILoginService loginService;
        private readonly IWebViewCookies webViewCookies;
        private IContainerProvider container;
        private AcceptTermsOfUseResponse acceptTermsOfUseResponse;
        /// <summary>
        /// Chain of Android UI updates. It starts completed, so the first continuation runs at
        /// once. Each later callback is appended, so updates apply in the order the callbacks
        /// arrived.
        /// </summary>
        private Task _androidNavigationUpdate = Task.CompletedTask;

        public AcceptTermsOfUseViewModel(INavigationServiceExtension navigationService, IAcceptTermsOfUseService acceptTermsOfUseService,
            ILoginService loginService, IWebViewCookies webViewCookies)
        {
            NavigationService = navigationService;
            _acceptTermsOfUseService = acceptTermsOfUseService;
            this.loginService = loginService;
            this.webViewCookies = webViewCookies;
            this.container = Settings.Container;
            AcceptCommand = new DelegateCommand(async () => await AcceptTermsOfUseAsync());
            DeclineCommand = new DelegateCommand(async () => await DeclineTermsOfUse());
            BackButtonCommand = new DelegateCommand(ReloadTerms);
        }

        public string TermsUri
        {
            get => _termsUri;
            private set
            {
                _termsUri = value;
                RaisePropertyChanged(nameof(TermsUri));
            }
        }

        public string UriType
        {
            get => _uriType;
            private set
            {
                _uriType = value;
                RaisePropertyChanged(nameof(UriType));
            }
        }

        public string FileName
        {
            get => _fileName;
            private set
            {
                _fileName = value;
                RaisePropertyChanged(nameof(FileName));
            }
        }

        public bool IsTextModified
        {
            get => _isTextModified;
            private set
            {
                _isTextModified = value;
                RaisePropertyChanged(nameof(IsTextModified));
            }
        }

        public bool CanReloadTerms
        {
            get => _canReloadTerms;
            private set
            {
                _canReloadTerms = value;
                RaisePropertyChanged(nameof(CanReloadTerms));
            }
        }

        /// <summary>
        /// Static, so the last outcome persists beyond this instance. NavigateBack sets it only
        /// when IsSpark is false.
        /// </summary>
        internal static bool AcceptedTerms { get; set; }
        public DelegateCommand AcceptCommand { get; private set; }
        public DelegateCommand DeclineCommand { get; private set; }
        public DelegateCommand BackButtonCommand { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent(nameof(IAcceptTermsOfUseViewModel), nameof(OnNavigatedTo), parameters);

            // Coming back from the timezone-mismatch page skips loading the terms and only resumes
            // the login.
            if (parameters.ContainsKey("FromTimezoneMismatch"))
            {
                ProcessLogin(parameters["FromTimezoneMismatch"] as bool?);
                return;
            }

            acceptTermsOfUseResponse = parameters["AcceptTermsOfUseResponse"] as AcceptTermsOfUseResponse;
            OnLoadInitializations();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public async void OnLoadInitializations()
        {
            try
            {
                IsActivityInProgress = true;
                AppConfig.AcceptTermsNavigatedIOS = string.Empty;
                CanReloadTerms = false;
                // True when the response carries an AcceptedDate. A null response or a null date
                // gives false.
                IsTextModified = acceptTermsOfUseResponse?.AcceptedDate != null;
                UriType = "PDF";
                FileName = FILENAME;
                var termsUri = acceptTermsOfUseResponse?.Url;
                // Empty or whitespace URLs fall back to the default path, so TermsUri is the API
                // base address plus either the response URL or that path.
                if (string.IsNullOrWhiteSpace(termsUri))
                {
                    termsUri = "/api/userterms/en-us";
                }

                TermsUri = ServiceConfig.ChecklistAPIBaseAddress + termsUri;
                AppConfig.AcceptTermsNavigatedURL = FILENAME;
                IsActivityInProgress = false;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "OnLoadInitializations");
            }

        }

        /// <summary>
        /// Event for even if PDF or Web View navigates to a new URL.
        /// </summary>
        /// <param name="url">Url as String (PDF => File name)</param>
        public void OnPageNavigating(string url)
        {
            // Only the last path segment is compared, ignoring case. For example,
            // "/docs/UserTerms.pdf" counts as the terms file and leaves reload off, while
            // "/docs/help.html" turns reload on.
            var fileName = Path.GetFileName(url);
            bool canReload = string.Compare(fileName, FILENAME, true) != 0;
            if (Device.RuntimePlatform == "Android")
            {
                // On Android each update waits 2 ms on the thread pool and is queued after earlier
                // ones through ContinueWith and Unwrap. This way a navigating update lands before
                // the navigated update that follows it.
                _androidNavigationUpdate = _androidNavigationUpdate.ContinueWith(async _ =>
                {
                    await Task.Delay(2);
                    IsActivityInProgress = true;
                    CanReloadTerms = canReload; // Do not add condition "if (CanReloadTerms != canReload)" here since that affects the functionality
                }, TaskScheduler.Default).Unwrap();
                return;
            }
            CanReloadTerms = canReload;
        }

        /// <summary>
        /// Clears the busy flag raised while the page navigated. On Android this is queued behind
        /// any pending navigating update.
        /// </summary>
        public void OnPageNavigated(string url)
        {
            if (Device.RuntimePlatform == "Android")
            {
                _androidNavigationUpdate = _androidNavigationUpdate.ContinueWith(async _ =>
                {
                    await Task.Delay(2);
                    IsActivityInProgress = false;
                }, TaskScheduler.Default).Unwrap();
                return;
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Setting TermsUri to null and then back raises two change notifications, so the bound
        /// viewer sees a change even though the address is the same.
        /// </summary>
        private void ReloadTerms()
        {
            IsActivityInProgress = true;
            CanReloadTerms = false;
            var termsUri = TermsUri;
            TermsUri = null;
            TermsUri = termsUri;
            IsActivityInProgress = false;
        }

        /// <summary>
        /// A false result from the service takes the same path as a decline, including cookie
        /// removal and logout.
        /// </summary>
        private async Task AcceptTermsOfUseAsync()
        {
            bool isAccepted = await _acceptTermsOfUseService.AcceptTerms();
            await NavigateBack(isAccepted);
        }

        private async Task DeclineTermsOfUse()
        {
            await NavigateBack(false);
        }

        /// <summary>
        /// When the user accepts the terms, it automatically navigates to the next page
        /// If the user declines, go back to the previous page
        /// </summary>
        /// <returns>Awaitable Task</returns>
        private async Task NavigateBack(bool accepted)
        {
            IsActivityInProgress = true;
            AppConfig.AcceptTermsNavigatedIOS = string.Empty;
            AppConfig.AcceptTermsNavigatedURL = string.Empty;
            // When IsSpark is true, AcceptedTerms is left unchanged.
            if (!IsSpark)
            {
                AcceptedTerms = accepted;
            }
            // This local flag is set only on decline. A SPARK decline therefore goes straight to
            // the login web page, while a SPARK accept raises the navigation event instead.
            bool isSpark = false;
            if (!accepted)
            {
                await webViewCookies.RemoveCookiesAsync();    // Cleaning Cookies When "Decline terms and condition" in OKTA
                await loginService.LogOutAsync();
                isSpark = _platformSettings?.MobileApplication == MobileApplicationEnum.SPARK;
            }


            if (isSpark)
            {
                await NavigationService?.NavigateAsync("/NavigationPage/LoginWebViewPage",
                    false
                    );
                IsActivityInProgress = false;
            }
            else
            {

                if (_platformSettings?.MobileApplication == MobileApplicationEnum.SPARK)
                {
                    ChecklistEvents.PerformAccpetTremsandCondtionNavigation(this);
                }
                else
                {
                    // Waits for the secure-storage read. The value "OktaCustomPage" or "MSAL" goes
                    // back to the previous page. Any other value, null included, raises the
                    // navigation event and opens LoginWebViewPage with that value as the LoginURL
                    // parameter.
                    var value = Xamarin.Essentials.SecureStorage.GetAsync("LoginURL").Result;
                    var navParam = new NavigationParameters
            {
                        { "LoginURL",value },
            };
                    if (value == "OktaCustomPage" || value == "MSAL")
                    {
                        await NavigationService?.GoBackAsync();
                    }
                    else
                    {
                        ChecklistEvents.PerformAccpetTremsandCondtionNavigation(this);
                        await NavigationService.NavigateAsync("/NavigationPage/LoginWebViewPage", navParam, false);
                    }
                    IsActivityInProgress = true;
                }
            }

        }

        /// <summary>
        /// Acts only on an explicit true; false or null leaves the screen as it is. The login is
        /// completed through a LocationBaseViewModel resolved from the container.
        /// </summary>
        private async void ProcessLogin(bool? isBackFromTimezoneMismatchPage)
        {
            if (isBackFromTimezoneMismatchPage == true)
            {
                IsActivityInProgress = true;
                await container.Resolve<LocationBaseViewModel>()?.CompleteLoginProcess(true);
            }
        }
    }
}
