/*
 * Runs the login screen. It sizes the logo for one market and turns view-model and static login
 * events into localized alerts or a progress label. OnAppearing reads the view model from
 * BindingContext, caches it, attaches the LoginError and SetupRequired handlers and the
 * ChecklistEvents handler, and OnDisappearing detaches them through that cached view model. Each
 * time the page appears, it clears the password box and then asks the view model to log in again
 * if the stored session is still valid.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using RalmeMex.Interfaces.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class LoginPage : ContentPage
    {
        #region Private variables
        /// <summary>
        /// Set from BindingContext in OnAppearing and null until then. While it is null,
        /// OnDisappearing skips unsubscribing and FillInPasswordAndLoginIfValid does nothing.
        /// </summary>
        private ILoginViewModel viewModel;
        #endregion

        public LoginPage()
        {
            InitializeComponent();
            // Keeps the page content inside the iOS safe area so it does not sit under the notch
            // or status bar.
            this.On<iOS>().SetUseSafeArea(true);

            // Only the CN market overrides the logo height; other markets keep the XAML value. For
            // example, a CN phone on Android gets 125, a CN iPad gets 250, and any other runtime
            // platform gets 75.
            if (App.PlatformSettings.MarketType == MarketTypeEnum.CN)
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                    case Device.Android:
                        LoginImage.HeightRequest = Device.Idiom == TargetIdiom.Tablet ? 250 : 125;
                        break;
                    default:
                        LoginImage.HeightRequest = 75;
                        break;
                }
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This is attached before the BindingContext check below, so it is added even when
            // that check returns early.
            ChecklistEvents.OnLoginEvents += ChecklistEvents_OnLoginEvents;
            // Need to put in here so popup will work correctly
            if (!languageDialogPicker.IsFocused)
            {
                // Runs only when the language picker is not focused. When it is focused, the view
                // model is not re-read and no handlers are attached again.
                viewModel = (ILoginViewModel)BindingContext;
                if (viewModel == null)
                {
                    // The early return also skips clearing the password and the session re-login
                    // below.
                    return;
                }
                viewModel.LoginError += _loginViewModel_HandleError;
                viewModel.SetupRequired += _loginViewModel_SetupRequired;

                viewModel.GetCurrentPageLaunched(this);
            }

            languageDialogPicker.Unfocus();
            // The password is cleared on every appearance, before the session check runs.
            txtPassword.Text = string.Empty;

            await FillInPasswordAndLoginIfValid();
        }

        protected override void OnDisappearing()
        {
            // Unsubscribing is guarded so that a failure is only logged and base.OnDisappearing
            // still runs.
            try
            {
                if (viewModel == null)
                {
                    return;
                }
                viewModel.LoginError -= _loginViewModel_HandleError;
                viewModel.SetupRequired -= _loginViewModel_SetupRequired;
                ChecklistEvents.OnLoginEvents -= ChecklistEvents_OnLoginEvents;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnDisappearing));
            }
            base.OnDisappearing();
        }

        /// <summary>
        /// Handles showing alerts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public async void _loginViewModel_HandleError(object sender, LoginErrorEventArgs args)
        {
            try
            {
                // Alerts are shown only while IsLoginTapped is false; otherwise the error is
                // dropped. The cast throws if BindingContext is not an ILoginViewModel, and the
                // catch below logs that.
                if (((ILoginViewModel)BindingContext).IsLoginTapped == false)
                {
                    // Without an AuthenticationClient, the empty fields are checked first, and an
                    // empty username wins over an empty password. The error-code alert below can
                    // then follow. For example, an empty username with CompanyLoginURL
                    // "OktaCustomPage" shows the username alert and then queues the error alert.
                    if (AppConfig.AuthenticationClient == null)
                    {
                        if (string.IsNullOrEmpty(txtUserName.Text))
                        {
                            await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                            AppConfig.Translate.GetValue("LOGIN_ALERT_USERNAMEREQUIRED"),
                            AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                        }
                        else if (string.IsNullOrEmpty(txtPassword.Text))
                        {
                            await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                            AppConfig.Translate.GetValue("LOGIN_ALERT_PASSWORDREQUIRED"),
                            AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                        }
                        // Without an AuthenticationClient, the error code only produces an alert
                        // for this login URL; for any other URL, only the field checks above
                        // apply.
                        if (((ILoginViewModel)BindingContext).CompanyLoginURL == "OktaCustomPage")
                        {

                            // BeginInvokeOnMainThread queues the alert and returns at once, so the
                            // handler exits without waiting for it to close.
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                // Unauthorized and Timeout get their own messages; Error and every
                                // other status fall through to the generic LOGIN_ALERT_ERROR text.
                                switch (args.ErrorCode)
                                {
                                    case AuthenticationStatus.Unauthorized:
                                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                             AppConfig.Translate.GetValue("LOGIN_ALERT_UNAUTHORIZED_ERROR"),
                                             AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                        break;
                                    case AuthenticationStatus.Timeout:
                                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                            AppConfig.Translate.GetValue("LOGIN_ALERT_TIMEOUT_ERROR"),
                                            AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                        break;
                                    case AuthenticationStatus.Error:
                                    default:
                                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_ERROR"),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                        break;
                                }
                            });
                            return;
                        }
                    }
                    else
                    {
                        // With an AuthenticationClient set, the error-code alert is shown whatever
                        // the field contents or login URL.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            switch (args.ErrorCode)
                            {
                                case AuthenticationStatus.Unauthorized:
                                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                         AppConfig.Translate.GetValue("LOGIN_ALERT_UNAUTHORIZED_ERROR"),
                                         AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                    break;
                                case AuthenticationStatus.Timeout:
                                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_TIMEOUT_ERROR"),
                                        AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                    break;
                                case AuthenticationStatus.Error:
                                default:
                                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                                    AppConfig.Translate.GetValue("LOGIN_ALERT_ERROR"),
                                    AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                                    break;
                            }
                        });
                    }

                }
                // Throw away other errors for v1
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(_loginViewModel_HandleError));
            }
        }

        private void ChecklistEvents_OnLoginEvents(object sender, string e)
        {
            ILoginViewModel loginVm;
            try
            {
                // The as-cast yields null when BindingContext is not an ILoginViewModel; the
                // null-conditional calls below then do nothing.
                loginVm = BindingContext as ILoginViewModel;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Empty messages are ignored completely, with no label update and no tracking.
                    if (!string.IsNullOrEmpty(e))
                    {
                        if (!string.IsNullOrEmpty(loginVm?.CompanyLoginURL))
                        {
                            // The progress label shows the message only when CompanyLoginURL is
                            // non-empty and not "OktaCustomPage". Every non-empty message is still
                            // passed to TrackEventLoginAppInsight.
                            if (loginVm?.CompanyLoginURL != "OktaCustomPage")
                            {
                                lblProgress.IsVisible = true;
                                lblProgress.Text = e;
                            }
                        }
                        loginVm?.TrackEventLoginAppInsight(e);
                    }
                });
            }
            catch (Exception ex)
            {
                // This catch covers only scheduling the lambda. Exceptions thrown inside it occur
                // later on the main thread and are not caught here.
                ex.Log(GetType().FullName, nameof(ChecklistEvents_OnLoginEvents));
            }
        }

        /// <summary>
        /// Handles showing setup required popup and routing to setup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public async void _loginViewModel_SetupRequired(object sender, EventArgs args)
        {
            // The setup alert is awaited first, so the offline message only appears after the user
            // dismisses it.
            await DisplayAlert(AppConfig.Translate.GetValue("SETUP_REQUIRED_TITLE"),
                AppConfig.Translate.GetValue("SETUP_REQUIRED_ALERT"),
                AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));

            // Any connectivity state other than Online adds the offline-mode message.
            if (AppConfig.AppConnectivityState != NetworkStates.Online)
            {
                // offline mode
                await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"),
                AppConfig.Translate.GetValue("OFFLINE_MODE_ENABLE_MESSAGE"),
                AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }
        }

        /// <summary>
        /// Cleanup page
        /// </summary>
        public void CleanupPage()
        {
            ((ILoginViewModel)BindingContext).LoginCommand = null;
        }

        /// <summary>
        /// Logs in again if the stored session is still valid.
        /// </summary>
        private async Task FillInPasswordAndLoginIfValid()
        {
            // viewModel is null when BindingContext was null at the last appearance; in that case
            // no re-login is attempted.
            if (viewModel != null)
            {
                await viewModel.LoginIfSessionStillValid();
            }
        }
    }
}
