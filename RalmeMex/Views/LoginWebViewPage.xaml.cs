/*
 * Hosts a login web view that watches each navigation for the login redirect, extracts the
 * authorization code from it and passes that code to the bound ILoginViewModel. When the page
 * appears, WebViewPage caches the view model and sets the redirect prefix and the login URL.
 * OnAppearing then subscribes to the web view's Navigating event and to login progress events. On
 * iOS with OKTA it also subscribes to an app resume event that rebuilds the login URL. A matching
 * navigation unsubscribes the handler, hides the web view, shows the progress label and calls
 * ProcessLogin. OnDisappearing removes the subscriptions.
 */
using System;
using RalmeMex.Common;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Common.Resources;
using RalmeMex.Interfaces;
using RalmeMex.DataServices.Helpers;
using Xamarin.Essentials;
using static RalmeMex.Common.AppConfig;
using Bratero.CustomerAuditApplication;
using Prism;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWebViewPage : ContentPage
    {
        /// <summary>
        /// Code taken from the fragment of an OKTA redirect URL.
        /// </summary>
        string oktaCode = string.Empty;
        /// <summary>
        /// Text that a navigation URL must contain to count as the login redirect; WebViewPage sets
        /// it to the B2C redirect URL followed by "?code".
        /// </summary>
        string UrlCode = string.Empty;
        /// <summary>
        /// Code taken from a non-OKTA redirect. Once it is non-empty, later matching navigations
        /// are ignored, so this path calls ProcessLogin at most once per page instance.
        /// </summary>
        string AzureADCodeResponse = string.Empty;
        /// <summary>
        /// Set in WebViewPage, which OnAppearing calls first; ReloadWebPage and RedirectURL rely on
        /// it being set.
        /// </summary>
        ILoginViewModel viewModel;
        public LoginWebViewPage()
        {
            InitializeComponent();
            AdjustLayout();
        }

        private void AdjustLayout()
        {
            // Adds a bottom margin of a third of the screen height, e.g. 300 for a height of 900.
            lblProgress.Margin = new Thickness(0, 0, 0, (App.ScreenHeight / 3));
        }

        private void WebViewPage()
        {
            viewModel = BindingContext as ILoginViewModel;

            // For ClassicSpark the login URL is forced to the B2C authorization URL, and the
            // method returns before the connectivity check.
            if(App.PlatformSettings.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.ClassicSpark)
            {                              
                UrlCode = ServiceConfig.SparkB2CRedirectUrl + "?code";
                viewModel.CompanyLoginURL = ServiceConfig.SparkB2CAuthorizationUrl;
                               
                return;
            }

            if (App.PlatformSettings.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.ClassicSpark && viewModel.CompanyLoginURL == ServiceConfig.SparkB2CAuthorizationUrl)                                          
            {
                UrlCode = ServiceConfig.SparkB2CRedirectUrl + "?code";
            }
            else
            {
                viewModel.CompanyLoginURL = viewModel.CompanyLoginURL;
                UrlCode = ServiceConfig.SparkB2CRedirectUrl + "?code";                
            }

            // Without internet, login goes to the view model with a null code instead of waiting
            // for the web view.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ((ILoginViewModel)BindingContext).ProcessLogin(null);
            }
        }

        private void LoginPageWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                Utility.APPDLOGSendEvent("LoginWebViewPage", "LoginPageWebView_Navigating", e.Url);


                string url = e.Url;


                if (e != null)
                {
                    // Navigation URLs are tracked for every SSO type except "B2C".
                    if (ServiceConfig.SSOTYPE != "B2C")
                        ((ILoginViewModel)BindingContext).TrackAuthenticationAppInsight(url, e?.Source?.ToString());

                    if (e.Url.Contains(UrlCode))
                    {
                        // Unsubscribing before processing stops further navigations from starting
                        // a second login; OnAppearing subscribes the handler again.
                        this.customWebView.Navigating -= LoginPageWebView_Navigating;

                        if (ServiceConfig.SSOTYPE == "OKTA")
                        {
                            // OKTA returns the code in the URL fragment; see GetCode.
                            oktaCode = GetCode(e.Url);
                            this.customWebView.IsVisible = false;
                            this.lblProgress.IsVisible = true;
                            ((ILoginViewModel)BindingContext).TrackAuthenticationAppInsight("OktaCodeResponse", string.IsNullOrEmpty(oktaCode) ? "Empty" : "Received");
                            ((ILoginViewModel)BindingContext).ProcessLogin(oktaCode);
                            DependencyService.Get<IKeyboardHelper>().HideKeyboard();

                        }
                        else
                        {
                            if (string.IsNullOrEmpty(AzureADCodeResponse))
                            {
                                AzureADCodeResponse = GetAzureADCode(e.Url);
                                this.lblProgress.IsVisible = true;
                                ((ILoginViewModel)BindingContext).TrackAuthenticationAppInsight("AzureADCodeResponse", string.IsNullOrEmpty(AzureADCodeResponse) ? "Empty" : "Received");
                                ((ILoginViewModel)BindingContext).ProcessLogin(AzureADCodeResponse);

                                this.customWebView.IsVisible = false;
                                this.lblProgress.IsVisible = true;
                                DependencyService.Get<IKeyboardHelper>().HideKeyboard();
                            }
                        }
                    }
                }
                else
                {
                    // The alert is not awaited, so the handler returns before it is dismissed.
                    Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("CHECKLIST_ALERT_TITLE"), AppConfig.Translate.GetValue("CHECKLIST_GENERAL_ERROR"), AppConfig.Translate.GetValue("CHECKLIST_ALERT_DISMISS")).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from tracking, parsing or ProcessLogin are logged and not rethrown.
                // If the redirect already matched, the handler stays unsubscribed.
                ex.Log(GetType().FullName, nameof(LoginPageWebView_Navigating));
            }
        }

        private void ChecklistEvents_OnLoginEvents(object sender, string e)
        {
            try
            {
                // Label updates are marshalled to the main thread; empty messages are ignored.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (!string.IsNullOrEmpty(e))
                    {
                        this.lblProgress.IsVisible = true;
                        this.lblProgress.Text = e;

                        ((ILoginViewModel)BindingContext)?.TrackEventLoginAppInsight(e);
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the placeholder tokens of the OKTA or the B2C URL template. Nonce and state each
        /// get a new GUID, so every call yields a different URL.
        /// </summary>
        private static string GenerateURL(string replaceClientId, string replaceRedirectionURL)
        {
            if (ServiceConfig.SSOTYPE == "OKTA")
                return ServiceConfig.OktaSparkOpenIdUrl.Replace("replaceClientId", replaceClientId)
                                                   .Replace("replaceRedirectionURL", replaceRedirectionURL)
                                                   .Replace("replaceNonce", Guid.NewGuid().ToString())
                                                   .Replace("replaceState", Guid.NewGuid().ToString());
            else
                return ServiceConfig.SparkB2CAuthorizationUrl.Replace("replaceClientId", replaceClientId)
                                                   .Replace("replaceRedirectionURL", replaceRedirectionURL)
                                                   .Replace("replaceNonce", Guid.NewGuid().ToString())
                                                   .Replace("replaceState", Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Returns the text between "#code=" and the next "&amp;", e.g. "cb#code=abc&amp;state=1"
        /// gives "abc". If no "&amp;" follows, Substring throws and the caller's catch logs it.
        /// </summary>
        private string GetCode(string URL)
        {
            string codeValue = "#code=";

            var url = URL.Substring(URL.IndexOf(codeValue) + codeValue.Length, URL.Length - URL.IndexOf(codeValue) - codeValue.Length);
          
            return url.Substring(0,url.IndexOf("&"));
        }

        /// <summary>
        /// Returns everything after the first "?code=", including any later parameters, e.g.
        /// "cb?code=abc&amp;x=1" gives "abc&amp;x=1".
        /// </summary>
        private string GetAzureADCode(string URL)
        {
            string codeValue = "?code=";
            return URL.Substring(URL.IndexOf(codeValue) + codeValue.Length, URL.Length - URL.IndexOf(codeValue) - codeValue.Length);
        }

        private void ReloadWebPage(object sender, EventArgs e)
        {
            // Runs on app resume, on iOS with OKTA only, giving the view model a new login URL
            // with fresh nonce and state.
            viewModel.SparkLoginURL = GenerateURL(ServiceConfig.OktaSparkClientId, ServiceConfig.OktaSparkRedirectURL);
        }

        protected override void OnAppearing()
        {
            // Must run first, because it sets viewModel, which the lines below dereference.
            WebViewPage();
            ChecklistEvents.OnLoginEvents += ChecklistEvents_OnLoginEvents;
            if (Device.RuntimePlatform == Device.iOS && ServiceConfig.SSOTYPE == "OKTA" && viewModel.IsSpark)
                (PrismApplicationBase.Current as App).OnResumeHandlerRefreshLoginWebPage += ReloadWebPage;

            this.customWebView.Navigating += LoginPageWebView_Navigating;
            viewModel.IsLoginTapped = false;
            // After a logout under OKTA, a new login URL is generated, and any pending error alert
            // is shown.
            if (viewModel.IsLoggedOut && ServiceConfig.SSOTYPE == "OKTA")
            {
                RedirectURL();
            }
            base.OnAppearing();

        }

        protected override void OnDisappearing()
        {
            ChecklistEvents.OnLoginEvents -= ChecklistEvents_OnLoginEvents;
            this.customWebView.Navigating -= LoginPageWebView_Navigating;
            (PrismApplicationBase.Current as App).OnResumeHandlerRefreshLoginWebPage -= ReloadWebPage;
            base.OnDisappearing();
        }

        /// <summary>
        /// async void, started without await from OnAppearing. The error flag is cleared only after
        /// the user dismisses the alert.
        /// </summary>
        private async void RedirectURL()
        {
            string sparkLoginURL = GenerateURL(ServiceConfig.OktaSparkClientId, ServiceConfig.OktaSparkRedirectURL);
            viewModel.SparkLoginURL = sparkLoginURL;
            if (viewModel.OnSparkError_Popup == true)
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.LOGIN_ALERT_TITLE, AppResources.LOGIN_ALERT_ERROR, null, AppResources.LOGIN_ALERT_BTN_OK);
                viewModel.OnSparkError_Popup = false;
            }
        }
    }
}
