/*
 * Timer activity that triggers one clock-status refresh on the login view model and then stops
 * itself. Each scheduled run unregisters the activity from TimerManager before resolving the view
 * model, so the check runs once per registration. Registration and stopping are reported as events
 * through the logging service.
 */
using System;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Services;
using Prism.Ioc;

namespace RalmeMex.DataServices
{
    public class TimerActivityCheckClockStatus : RalmeMex.Interfaces.Services.ITimerActivityCheckClockStatus
    {
        private ILoggingService _loggingService;
        public TimerActivityCheckClockStatus(ILoggingService loggingService)
        {
            _loggingService = loggingService;
        }
        public int DesiredTimerInterval => 30;

        public string TimerActivityName => nameof(TimerActivityCheckClockStatus);

        private async Task CheckClockStatus()
        {
            try
            {
                var resolver = Settings.Container;
                // Unregistering comes first, so the timer does not fire again even when the
                // container is null or the refresh throws.
                TimerManager.Instance.UnRegisterTimerActivity(this);
                if (resolver == null)
                    return;
                // If the container returns a null view model, the null-conditional call skips the
                // refresh.
                resolver.Resolve<ILoginViewModel>()?.RefreshUserToCheckClockStatus();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        public async Task<bool> OnRegistration(int index)
        {
            // The event records the registration time, the device id and the app version, role and
            // store name.
            _loggingService.SendEvent("ClockStatus Timer OnRegistration", $"Timer Resgistered DateTime:{DateTime.Now} DeviceId={Settings.DeviceId}",
                    Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            await CheckClockStatus();
            return true;
        }

        public bool OnStopOrCompletion()
        {
            _loggingService.SendEvent("ClockStatus Timer Stopped", $"Timer Stopped DateTime:{DateTime.Now}",
                    Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            return true;
        }
    }
}
