/*
 * Timer activity with a one-minute cadence. An interval of 1 gives a counter of 1, so each manager
 * tick drops the counter to zero and calls OnScheduleAsync, which does no work and returns false.
 * Registration always reports success, and stop or completion reports true.
 */
using System;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Interfaces.Services;
using Xamarin.Essentials;

namespace RalmeMex.Services
{
    public class TimerActivityNetworkCheck : ITimerActivityNetworkCheck
    {
        private readonly INetworkStateManager _networkStateManager;

        public TimerActivityNetworkCheck(INetworkStateManager networkStateManager)
        {
            _networkStateManager = networkStateManager;
        }

        /// <summary>
        /// With TimerManager's one-minute tick, this value makes the activity due on every tick.
        /// </summary>
        public int DesiredTimerInterval => 1;

        public string TimerActivityName => nameof(TimerActivityNetworkCheck);

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            return false;
        }

        private async Task CheckNetwork()
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    await _networkStateManager.SetNetworkState(Connectivity.NetworkAccess == NetworkAccess.Internet, false);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName);
            }
        }

        public bool OnStopOrCompletion() => true;
    }
}
