/*
 * Runs as a scheduled timer activity. While the device has internet access, it pushes offline
 * batch work to the server, submits pending checklists, then refreshes the badge count.
 * OnScheduleAsync calls FindChecklistsToSubmit, which callers can also invoke directly with batch
 * sending turned off. A one-slot semaphore keeps overlapping runs from executing at the same time.
 * Failures are logged through the injected logging service and never escape the method.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Prism.Ioc;
using Xamarin.Essentials;

namespace RalmeMex.DataServices
{
    public class TimerActivityAutoSubmitChecklists : ITimerActivityAutoSubmitChecklists
    {
        private readonly IChecklistService _checklistService;
        private readonly IWorkflowService _workflowService;
        private readonly INetworkStateManager _networkStateManager;
        /// <summary>
        /// With a single permit, a second caller waits until the current run releases it in the
        /// finally block.
        /// </summary>
        readonly SemaphoreSlim sem = new SemaphoreSlim(1, 1);
        private ILoggingService LoggingService { get; set; }
        public int DesiredTimerInterval => 13;
        public string TimerActivityName => "TimerActivityAutoSubmitChecklists";

        public TimerActivityAutoSubmitChecklists(IChecklistService checklistService,
            ILoggingService loggingService, IWorkflowService workflowService,
            INetworkStateManager networkStateManager)
        {
            _checklistService = checklistService;
            LoggingService = loggingService;
            _workflowService = workflowService;
            _networkStateManager = networkStateManager;
        }

        public async Task<bool> OnRegistration(int index)
        {
            return true;
        }

        public async Task<bool> OnScheduleAsync()
        {
            await FindChecklistsToSubmit();
            return true;
        }

        public async Task FindChecklistsToSubmit(bool isOfflineBatchSubmitAllowed = true)
        {
            // ConfigureAwait(false) lets the rest of the run continue off the caller's
            // synchronization context.
            await sem.WaitAsync().ConfigureAwait(false);
            try
            {
                // Without internet access or a checklist service, no work is done and the method
                // only releases the semaphore.
                if (_checklistService != null && Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    // Batch items are sent and the batch workflow is ended before any checklist
                    // submission, so the submission passes run after the batch step.
                    if (isOfflineBatchSubmitAllowed)
                    {
                        await _workflowService.SendOfflineBatchChildTemplateToServerAsync();
                        await _workflowService.EndBatchWorkflow();
                    }

                    await _checklistService.AutoSubmitPartialCompleteChecklistAsync();
                    await _checklistService.TrySubmitAllManuallySubmittedChecklistsAsync(false);
                    // The badge count is refreshed only after both submission passes have
                    // completed without throwing.
                    Settings.Container.Resolve<IViewModelBase>().HandleBadgeCount();
                }
            }
            catch (Exception ex)
            {
                LoggingService.Log(new Bratero.CustomerAuditApplication.Model.LogRequestModel
                {
                    LoggingLevel = LoggingLevelEnum.Error,
                    Exception = ex,
                    UserId = Settings.UserName,
                    DeviceId = Settings.DeviceId,
                    ClassName = "Bratero.MarketGuard365.Mobile.Services.TimerActivityChecklistExpiration",
                    MethodName = "CheckExpired",
                    LogValue = "ERROR " + ex.Message + " " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + " " + ex.StackTrace
                });
            }
            finally
            {
                // Released in finally so that an exception cannot leave later runs waiting
                // forever.
                sem.Release();
            }
        }

        public bool OnStopOrCompletion()
        {
            return true;
        }
    }
}
