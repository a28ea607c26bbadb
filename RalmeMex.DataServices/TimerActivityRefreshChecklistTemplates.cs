/*
 * A timer activity with an interval of 30. It does nothing and returns false while
 * AppConfig.IsAppOfflineMoreThanTweleveHours is set. Otherwise it first clears three last-check
 * settings if Settings.ChecklistUpdateTime is more than 12 hours old. Then, when the network is
 * reachable, it downloads checklist templates and saves checklist alerts.
 */
using System;
using System.Threading.Tasks;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using RalmeMex.Common.Core;

namespace RalmeMex.DataServices
{
    public class TimerActivityRefreshChecklistTemplates : ITimerActivityRefreshChecklistTemplates
    {

        private readonly INetworkStateManager _networkStateManager;
        private readonly IChecklistDataService _checklistDataService;

        public TimerActivityRefreshChecklistTemplates(IChecklistDataService checklistDataService, INetworkStateManager networkStateManager)
        {
            _checklistDataService = checklistDataService;
            _networkStateManager = networkStateManager;
        }

        public int DesiredTimerInterval => 30;

        public string TimerActivityName => "TimerActivityRefreshChecklistTemplates";

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            if (AppConfig.IsAppOfflineMoreThanTweleveHours)
                return false;
            // The age is measured in local time. For example, an update time 13 hours ago gives
            // TotalHours 13 > 12, so the three settings are set to null, while an age of exactly
            // 12 hours clears nothing.
            if (DateTime.Now.Subtract(Settings.ChecklistUpdateTime).TotalHours > 12)
            {
                Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
                Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
                Settings.LastFetchBluetoothCheck = null;
            }

            if (await _networkStateManager.IsNetworkReachable(false))
            {
                // The download is awaited, so PerformChecklistAlertSave runs only after the
                // templates have been fetched.
                await _checklistDataService?.DownloadChecklistTemplates(false);
                _checklistDataService.PerformChecklistAlertSave();
            }
            return true;
        }
        public bool OnStopOrCompletion()
        {
            return true;
        }
    }

}
