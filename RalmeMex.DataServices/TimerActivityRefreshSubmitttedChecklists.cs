/*
 * A timer activity with an interval of 360. When the network is reachable it downloads submitted
 * checklists. Then, whether online or not, it asks the IViewModelBase resolved from the container
 * to gather unsynced checklists. Unlike the template refresh, it does not check
 * AppConfig.IsAppOfflineMoreThanTweleveHours.
 */
using System;
using System.Threading.Tasks;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using Prism.Ioc;

namespace RalmeMex.DataServices
{
    public class TimerActivityRefreshSubmitttedChecklists : ITimerActivityRefreshSubmitttedChecklists
    {

        private readonly INetworkStateManager _networkStateManager;
        private readonly IChecklistDataService _checklistDataService;
        /// <summary>
        /// Taken from Settings.Container once, in the constructor, so a later change to that
        /// setting is not seen by this instance.
        /// </summary>
        private IContainerProvider container;

        public TimerActivityRefreshSubmitttedChecklists(IChecklistDataService checklistDataService, INetworkStateManager networkStateManager)
        {
            _checklistDataService = checklistDataService;
            _networkStateManager = networkStateManager;
            container = Settings.Container;
        }

        public int DesiredTimerInterval => 360;

        public string TimerActivityName => "TimerActivityRefreshSubmitttedChecklists";

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            if (await _networkStateManager.IsNetworkReachable(false))
            {
                await _checklistDataService?.DownloadSubmittedChecklists();
            }

            // This runs on every pass, after any download has finished, even when the network
            // check fails.
            container.Resolve<IViewModelBase>()?.GetUnsyncedChecklists();

            return true;
        }
        public bool OnStopOrCompletion()
        {
            return true;
        }
    }

}
