/*
 * Shows a timed prompt asking the user whether to stay signed in. Tapping Yes closes the prompt
 * and cancels the logout. Tapping No, or letting 15 seconds pass after the page appears, runs
 * Logout. Logout runs one call at a time, closes the prompt, signs the user out and stops the
 * inactivity timer.
 */
using RalmeMex.Interfaces.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Common;
using System.Threading;
using RalmeMex.Services;
using Bratero.CustomerAuditApplication;

namespace RalmeMex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoLogoutPage : ContentPage
    {
        private readonly INavigationServiceExtension _navigationService;
        private ITimerAutoLogout _autoLogoutTimer;
        /// <summary>
        /// Single-slot lock that makes Logout calls run one after another, so a No tap and the
        /// timer firing together cannot both log out.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Shared flag checked by No, the timer and Logout. Once it is false, none of them starts a
        /// logout.
        /// </summary>
        private bool _allowLogout;
        private readonly ILoginService _loginService;
        public AutoLogoutPage(ITimerAutoLogout autoLogoutTimer, INavigationServiceExtension navigationService, ILoginService loginService)
        {
            InitializeComponent();
            _navigationService = navigationService;
            _autoLogoutTimer = autoLogoutTimer;
            _allowLogout = true;
            lblTitle.Text = AppConfig.Translate.GetValue("AUTO_LOGOUT_ALERT");
            // Regex.Unescape turns escape sequences such as \n in the translated text into real
            // characters.
            lblMessage.Text = System.Text.RegularExpressions.Regex.Unescape(AppConfig.Translate.GetValue("AUTO_LOGOUT_MESSAGE"));
            btnYes.Text = AppConfig.Translate.GetValue("CHECKLSIT_BTN_YES");
            btnNo.Text = AppConfig.Translate.GetValue("CHECKLIST_BTN_NO");
            _loginService = loginService;
        }

        protected override void OnAppearing()
        {
            var timerInterval = 15;
            // The callback returns false, so this is a one-shot countdown. Each appearance starts
            // another one.
            Device.StartTimer(System.TimeSpan.FromSeconds(timerInterval), LogoutTimerExpired);
            base.OnAppearing();
        }

        private void OnYesTapped(object sender, System.EventArgs e)
        {
            // Cleared before the pop so that the pending timer does nothing when it fires.
            _allowLogout = false;

            if (Navigation.ModalStack.Count > 0)
            {
                Navigation.PopModalAsync();
            }
        }

        private void OnNoTapped(object sender, System.EventArgs e)
        {
            if (_allowLogout)
            {
                Logout();
            }
        }

        private bool LogoutTimerExpired()
        {
            if (_allowLogout)
            {
                Logout();
            }
            return false;
        }

        private async void Logout()
        {
            await _semaphore.WaitAsync();
            try
            {
                // Checked again inside the lock, because the flag or login state may have changed
                // while this call was waiting.
                if (_allowLogout && !_loginService.IsLoggedOut)
                {
                    if (Navigation.ModalStack.Count > 0)
                    {
                        await Navigation.PopModalAsync();
                    }

                    await _loginService.LogOutAsync();
                    TimerManager.Instance.UnRegisterTimerActivity(_autoLogoutTimer);
                    if (_navigationService != null)
                    {
                        _allowLogout = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logout is async void, so its callers cannot see exceptions. They are logged here
                // instead.
                ex.Log(GetType().Name);
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
