/*
 * A timer activity with an interval of 1, the shortest among these activities. On each scheduled
 * run it checks connectivity, may warn once about long offline use, refreshes the badge count, and
 * then asks the checklist service for checklist alerts. Three flags carry state between runs.
 * shouldDisplayOfflinePopUp is set again whenever internet is available, isPopupOpen blocks
 * overlapping warnings, and isFirstCall stops the warning on the very first run. The registration
 * and stop hooks only return true.
 */
using System;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.DataServices
{
    
    public class TimerActivityChecklistStatusCheck : ITimerActivityChecklistStatusCheck
    {
        private   IChecklistService _checklistService;
        
        /// <summary>
        /// Cleared after the offline warning is shown and set again only when internet access
        /// returns, so the warning appears at most once per offline period.
        /// </summary>
        private bool shouldDisplayOfflinePopUp;
        private bool isPopupOpen;
        /// <summary>
        /// Cleared in the finally block after every run, including early returns and caught
        /// exceptions, so the warning can appear only from the second run on.
        /// </summary>
        private bool isFirstCall = true;
        private IContainerProvider container;
        public TimerActivityChecklistStatusCheck(IChecklistService checklistService)
        {
            _checklistService = checklistService;
            shouldDisplayOfflinePopUp = true;
            container = Settings.Container;
        }

        public int DesiredTimerInterval => 1;

        public string TimerActivityName => "TimerActivityChecklistStatusCheck";

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            await CheckStatus();
            return true;
        }

        private async Task CheckStatus()
        {
            try
            {
                // With no logged-in user the run ends here, but the finally block still clears
                // isFirstCall.
                if (string.IsNullOrEmpty(Settings.UserLogin))
                    return;
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    if (AppConfig.IsAppOfflineMoreThanTweleveHours && shouldDisplayOfflinePopUp && !isPopupOpen && !isFirstCall)
                    {
                        isPopupOpen = true;
                        // The dialog is queued on the main thread and not awaited here, so the
                        // navigation and the flag reset below run without waiting for the user to
                        // dismiss it.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("OFFLINE_MODE_TITLE"),
                                AppConfig.Translate.GetValue("OFFLINE_MODE_MESSAGE"),
                                AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                        });
                        container?.Resolve<ILoginViewModel>()?.HomePageNavigation();
                        // isPopupOpen goes back to false at once, while shouldDisplayOfflinePopUp
                        // stays false until the branch below sees internet again.
                        shouldDisplayOfflinePopUp = isPopupOpen = false;
                    }
                }
                else
                {
                    shouldDisplayOfflinePopUp = true;
                }
                container.Resolve<IViewModelBase>().HandleBadgeCount();
                // When AppConfig.IsAppOfflineMoreThanTweleveHours is set, the badge count is still
                // refreshed but checking for alerts is skipped.
                if (AppConfig.IsAppOfflineMoreThanTweleveHours)
                    return;
                await _checklistService.CheckForChecklistAlerts();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so OnScheduleAsync still returns true.
                ex.Log(GetType().FullName, nameof(CheckStatus));
            }
            finally
            {
                isFirstCall = false;
            }
        }

        public bool OnStopOrCompletion()
        {
            return true;
        }
    }
}
