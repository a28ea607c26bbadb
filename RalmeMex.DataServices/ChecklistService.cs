/*
 * Sends the store's checklists and manager reviews to the server, reads history and stored copies
 * back, and keeps local submission state in step. Every checklist submission goes through
 * SubmitChecklistManuallyAsync. It saves the checklist before sending it to the event hub and
 * saves it again only on success. A checklist that was not accepted therefore stays in a pending
 * state, which SubmitAllManuallySubmittedChecklistsAsync selects later.
 * TrySubmitAllManuallySubmittedChecklistsAsync wraps that retry in a static semaphore shared by
 * all instances. AutoSubmitPartialCompleteChecklistAsync follows the same save-send-save order for
 * expired answered checklists. CheckForChecklistAlerts reads the alert cache built by
 * ChecklistDataService.PerformChecklistAlertSave and marks each due alert as shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Xamarin.Forms;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Submits the store's checklists (user, manual and automatic submissions, and manager
    /// reviews), reads checklist history and stored copies from the checklist API, and raises the
    /// expiry alerts of active checklists.
    /// </summary>
    public class ChecklistService : IChecklistService
    {
        /// <summary>
        /// Appended to ChecklistAPIBaseAddress.
        /// </summary>
        private const string HistoryPath = "/api/Checklist/History";
        private const string ReviewsPath = "/api/Checklist/Reviews";
        private const string QuestionNotAvailablePath = "/api/Checklist/QuestionNotAvailable";

        /// <summary>
        /// One resubmission run at a time; a run asked for meanwhile is skipped.
        /// </summary>
        private static readonly SemaphoreSlim _submitAllLock = new SemaphoreSlim(1, 1);

        private readonly IChecklistRepository _checklistRepository;
        private readonly IListReviewRepository _listReviewRepository;
        private readonly IEventHubService _eventHubService;
        private readonly ILoggingService _loggingService;
        private readonly IHttpClientHelperService _httpClientHelperService;
        private readonly ISessionManager _sessionManager;

        public ChecklistService(IChecklistRepository checklistRepository, IListReviewRepository listReviewRepository, IEventHubService eventHubService,
            ILoggingService loggingService, IHttpClientHelperService httpClientHelperService, ISessionManager sessionManager)
        {
            _checklistRepository = checklistRepository;
            _listReviewRepository = listReviewRepository;
            _eventHubService = eventHubService;
            _loggingService = loggingService;
            _httpClientHelperService = httpClientHelperService;
            _sessionManager = sessionManager;
        }

        /// <summary>
        /// A null repository result becomes an empty list, so callers can filter it directly.
        /// </summary>
        private List<Checklist> StoreChecklists(bool fetchRelatedModels)
        {
            return _checklistRepository.FindAllForLocation(Settings.AssignedStoreIdentifier, false, fetchRelatedModels) ?? new List<Checklist>();
        }

        /// <summary>
        /// A checklist with null Questions counts as having no answers.
        /// </summary>
        private static bool HasAnswers(Checklist checklist)
        {
            return checklist.Questions != null && checklist.Questions.Any(q => q.IsAnswered);
        }

        /// <summary>
        /// Marks the checklist as submitted on this device, keeps it, and sends it. A checklist the
        /// server accepted reads Submitted and server-synched; one it did not stays
        /// ManualSubmissionInitiated (or Submitted, not synched) and is sent again by
        /// SubmitAllManuallySubmittedChecklistsAsync.
        /// </summary>
        public async Task<bool> SubmitChecklistManuallyAsync(Checklist checklist, bool manualSubmit = true)
        {
            if (checklist == null)
            {
                return false;
            }
            try
            {
                // Only a user's own submission records who submitted it and when. Retries and
                // SubmitChecklistAsync pass false, which keeps any earlier stamp.
                if (manualSubmit)
                {
                    checklist.ManualSubmittedBy = Settings.UserName;
                    checklist.ManualSubmittedTime = DateTime.Now;
                }
                // Set only while still at the default, so retries keep the time of the first
                // submission.
                if (checklist.SubmittedDeviceTime == DateTime.MinValue)
                {
                    checklist.SubmittedDeviceTime = DateTime.Now;
                }
                // Submitted and AutoSubmitted are left as they are, so a retry never downgrades
                // them. Any other status, including SubmissionFailed, becomes
                // ManualSubmissionInitiated.
                if (checklist.SubmissionStatus != SubmissionStatus.Submitted.ToString() && checklist.SubmissionStatus != SubmissionStatus.AutoSubmitted.ToString())
                {
                    checklist.SubmissionStatus = SubmissionStatus.ManualSubmissionInitiated.ToString();
                }
                // Saved before the network call, so the pending status is stored even if sending
                // fails or throws.
                _checklistRepository.Upsert(checklist, true);

                var submitted = await _eventHubService.SubmitChecklistToEventHubAsync(checklist);
                if (submitted)
                {
                    checklist.IsServersynched = true;
                    // A pending manual submission becomes Submitted, while Submitted and
                    // AutoSubmitted stay unchanged.
                    checklist.SubmissionStatus = checklist.SubmissionStatus == SubmissionStatus.ManualSubmissionInitiated.ToString() ? SubmissionStatus.Submitted.ToString() : checklist.SubmissionStatus;
                    _checklistRepository.Upsert(checklist, false);
                }
                // On false the row stays as saved before sending, which makes it selectable by
                // SubmitAllManuallySubmittedChecklistsAsync.
                return submitted;
            }
            catch (Exception e)
            {
                // An exception after the first save still leaves the pending state stored.
                e.Log(GetType().FullName, nameof(SubmitChecklistManuallyAsync));
                return false;
            }
        }

        /// <summary>
        /// Uses the food item's text id when it is non-zero, else the item's Id; a null or 0
        /// FoodItemTextId falls back to Id. It submits with manualSubmit false, so no submitter is
        /// stamped, and a null checklist returns false from the callee.
        /// </summary>
        public Task SubmitChecklistAsync(Checklist submissionChecklist, FoodItem selectedFoodItem)
        {
            if (submissionChecklist != null && selectedFoodItem != null)
            {
                submissionChecklist.SelectedFoodItemTextId = selectedFoodItem.FoodItemTextId.GetValueOrDefault() != 0 ? selectedFoodItem.FoodItemTextId : selectedFoodItem.Id;
            }
            return SubmitChecklistManuallyAsync(submissionChecklist, false);
        }

        /// <summary>
        /// Sends again every checklist of the store that was submitted here (online or offline) but
        /// not accepted yet. True when all of them went through.
        /// </summary>
        public async Task<bool> SubmitAllManuallySubmittedChecklistsAsync()
        {
            // Selects checklists that are pending, failed, or submitted but not server-synched,
            // whatever their status.
            var pending = StoreChecklists(true).Where(c => c.SubmissionStatus == SubmissionStatus.ManualSubmissionInitiated.ToString()
                                                           || c.SubmissionStatus == SubmissionStatus.SubmissionFailed.ToString()
                                                           || (c.IsSubmitted && !c.IsServersynched)).ToList();
            var allSubmitted = true;
            // Sends one checklist at a time. A failure does not stop the loop, and once any send
            // fails the result stays false. An empty list returns true.
            foreach (var checklist in pending)
            {
                allSubmitted &= await SubmitChecklistManuallyAsync(checklist, false);
            }
            return allSubmitted;
        }

        public async Task<bool> TrySubmitAllManuallySubmittedChecklistsAsync(bool isNetworkChangedInvoke = false)
        {
            // A zero timeout returns at once. While another run holds the static semaphore, this
            // call returns false without waiting, so false means either skipped or failed.
            if (!await _submitAllLock.WaitAsync(0))
            {
                return false;
            }
            try
            {
                if (isNetworkChangedInvoke)
                {
                    _loggingService.SendEvent("Resubmit checklists", "Network changed", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                }
                return await SubmitAllManuallySubmittedChecklistsAsync();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(TrySubmitAllManuallySubmittedChecklistsAsync));
                return false;
            }
            finally
            {
                // Reached only after the semaphore was acquired, because the early return comes
                // before the try.
                _submitAllLock.Release();
            }
        }

        /// <summary>
        /// Submits, as AutoSubmitted, every expired and unsubmitted checklist of the store that has
        /// answers. One the server did not accept keeps AutoSubmittedInitiated and is sent on the
        /// next call. True when all of them went through.
        /// </summary>
        public async Task<bool> AutoSubmitPartialCompleteChecklistAsync()
        {
            var allSubmitted = true;
            try
            {
                // Picks checklists not yet AutoSubmitted that are either retries already flagged
                // AutoSubmittedInitiated, or unsubmitted, past expiry and with at least one
                // answer. An expired checklist with no answers is never picked.
                var pending = StoreChecklists(true).Where(c => c.SubmissionStatus != SubmissionStatus.AutoSubmitted.ToString()
                    && (c.AutoSubmittedInitiated || (!c.IsSubmitted && c.ExpirationDateTime < DateTime.Now && HasAnswers(c)))).ToList();
                foreach (var checklist in pending)
                {
                    // The flag is saved before sending, so a checklist the server rejects is
                    // picked again on the next call even if the other conditions no longer hold.
                    checklist.AutoSubmittedInitiated = true;
                    if (checklist.SubmittedDeviceTime == DateTime.MinValue)
                    {
                        checklist.SubmittedDeviceTime = DateTime.Now;
                    }
                    // This save still carries the old status, because AutoSubmitted is set only
                    // afterwards on the object being sent.
                    _checklistRepository.Upsert(checklist, true);
                    // The previous status is kept so a rejected send can restore it. The local
                    // object then reads AutoSubmitted only after the server accepted it.
                    var status = checklist.SubmissionStatus;
                    checklist.SubmissionStatus = SubmissionStatus.AutoSubmitted.ToString();
                    if (await _eventHubService.SubmitChecklistToEventHubAsync(checklist))
                    {
                        checklist.IsServersynched = true;
                        // The stored row now reads AutoSubmitted and server-synched, so the status
                        // filter above skips it next time.
                        _checklistRepository.Upsert(checklist, false);
                    }
                    else
                    {
                        checklist.SubmissionStatus = status;
                        allSubmitted = false;
                    }
                }
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(AutoSubmitPartialCompleteChecklistAsync));
                // An exception ends the loop; checklists not yet handled are picked up on the next
                // call.
                return false;
            }
            return allSubmitted;
        }

        /// <summary>
        /// Sends the reviews; those accepted are kept as synced. True when there was nothing to
        /// send or the server accepted them.
        /// </summary>
        public async Task<bool> SubmitManagerChecklistReviews(List<ListReview> listReviews)
        {
            // Only unsynced reviews are sent. A null list, or one where every review is already
            // synced, returns true without a request.
            var unsynced = listReviews?.Where(r => !r.IsSynced).ToList();
            if (unsynced == null || unsynced.Count == 0)
            {
                return true;
            }
            try
            {
                // All unsynced reviews go in a single request, so they succeed or fail together.
                var result = await Rest.Post<string, ChecklistReviews>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + ReviewsPath, new ChecklistReviews { ListReviews = unsynced })
                    .WithTrackingIndicator("R1044")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                if (!result.RestCallSucceeded)
                {
                    return false;
                }
                // Reviews are marked synced only after the server accepted them. On failure they
                // stay unsynced for SyncAllUnsyncedReviews.
                unsynced.ForEach(r => r.IsSynced = true);
                _listReviewRepository.UpsertAll(unsynced);
                return true;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(SubmitManagerChecklistReviews));
                return false;
            }
        }

        /// <summary>
        /// The result is discarded; reviews that failed stay unsynced and are sent on a later call.
        /// </summary>
        public async Task SyncAllUnsyncedReviews()
        {
            await SubmitManagerChecklistReviews(_listReviewRepository.FindUnsyncedListReviewModels());
        }

        /// <summary>
        /// Reads the store's submitted checklists (for a role and department when given) from the
        /// server. With saveReviews their reviews are kept locally.
        /// </summary>
        public async Task<List<Checklist>> GetChecklistHistoryMetaDataAsync(string role, string departmentName, bool saveReviews = false, bool filterDevice = false)
        {
            try
            {
                // Null arguments become empty values. deviceId is always sent, but it is empty
                // unless filterDevice is set.
                var query = $"?locationIdentifier={Uri.EscapeDataString(Settings.AssignedStoreIdentifier ?? string.Empty)}&role={Uri.EscapeDataString(role ?? string.Empty)}"
                            + $"&listAreaName={Uri.EscapeDataString(departmentName ?? string.Empty)}&deviceId={(filterDevice ? Uri.EscapeDataString(Settings.DeviceId ?? string.Empty) : string.Empty)}";
                var result = await Rest.Get<List<Checklist>>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + HistoryPath + query)
                    .WithTrackingIndicator("R1045")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                // A failed call returns an empty list, the same as a store with no history.
                var history = result.RestCallSucceeded && result.ResultObject != null ? result.ResultObject : new List<Checklist>();
                if (saveReviews)
                {
                    // Server reviews are stored as already synced so SyncAllUnsyncedReviews does
                    // not send them back. They are stored against the checklist's instance
                    // identifier.
                    foreach (var checklist in history.Where(c => c.ListReviews != null && c.ListReviews.Count > 0))
                    {
                        checklist.ListReviews.ForEach(r => r.IsSynced = true);
                        _listReviewRepository.UpsertAll(checklist.ListReviews, checklist.InstanceIdentifier.ToString());
                    }
                }
                return history;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(GetChecklistHistoryMetaDataAsync));
                return new List<Checklist>();
            }
        }

        public async Task<Checklist> GetChecklistHistoryByStorageURL(string storageURL, string instanceIdentifier)
        {
            // An empty URL returns null without a request.
            if (string.IsNullOrEmpty(storageURL))
            {
                return null;
            }
            try
            {
                // The stored URL is used as given, without the API base address.
                var result = await Rest.Get<Checklist>(storageURL)
                    .WithTrackingIndicator("R1046")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                var checklist = result.RestCallSucceeded ? result.ResultObject : null;
                // The copy is accepted only when its instance identifier matches the expected one,
                // ignoring case and surrounding braces; for example, "{a1}" matches "A1". An empty
                // expected identifier accepts any copy.
                return checklist != null && (string.IsNullOrEmpty(instanceIdentifier) || string.Equals(checklist.InstanceIdentifier.ToString(), instanceIdentifier.Trim('{', '}'), StringComparison.OrdinalIgnoreCase))
                    ? checklist : null;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(GetChecklistHistoryByStorageURL));
                return null;
            }
        }

        /// <summary>
        /// Downloads the stored copy of the checklist (from its StorageURL) and keeps it locally.
        /// </summary>
        public async Task<Checklist> DownloadActiveChecklistFromBlobStorage(Checklist checklistHeaderModel)
        {
            // A missing header or one without StorageURL returns null without a request.
            if (string.IsNullOrEmpty(checklistHeaderModel?.StorageURL))
            {
                return null;
            }
            var checklist = await GetChecklistHistoryByStorageURL(checklistHeaderModel.StorageURL, checklistHeaderModel.InstanceIdentifier.ToString());
            if (checklist != null)
            {
                // The downloaded copy came from the server, so it is marked synched. It is given
                // the header's StorageURL so the stored row keeps the URL it was read from.
                checklist.IsServersynched = true;
                checklist.StorageURL = checklistHeaderModel.StorageURL;
                _checklistRepository.Upsert(checklist, true);
            }
            return checklist;
        }

        /// <summary>
        /// Refreshes the local instance behind the header from its stored copy, when the header asks
        /// for it or the local instance holds no questions.
        /// </summary>
        public async Task DownloadActiveChecklistFromBlobStorage(ChecklistHeaderModel checklistHeaderModel)
        {
            if (string.IsNullOrEmpty(checklistHeaderModel?.LocalInstanceId))
            {
                return;
            }
            // Looks up the local instance by LocalInstanceId. If none exists, nothing is
            // downloaded.
            var local = _checklistRepository.FindAndTranslate(checklistHeaderModel.LocalInstanceId, true);
            // Downloads when the header asks for it or the local copy has no questions; otherwise
            // the local copy is kept.
            if (local != null && (checklistHeaderModel.PullFromStorageUrl || local.Questions == null || local.Questions.Count == 0))
            {
                await DownloadActiveChecklistFromBlobStorage(local);
            }
        }

        public async Task<bool> UpdateQuestionNotAvailableStatusAsync(List<QuestionNotAvailableRequestModel> questionNotAvailables)
        {
            // Null or empty input returns true without a request.
            if (questionNotAvailables == null || questionNotAvailables.Count == 0)
            {
                return true;
            }
            try
            {
                var result = await Rest.Post<string, List<QuestionNotAvailableRequestModel>>(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + QuestionNotAvailablePath, questionNotAvailables)
                    .WithTrackingIndicator("R1047")
                    .WithConnectivityPrecheck()
                    .ExecuteAsync();
                // Only the success flag matters; the response body is ignored.
                return result.RestCallSucceeded;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(UpdateQuestionNotAvailableStatusAsync));
                return false;
            }
        }

        public bool UpdateChecklist(Checklist checklist)
        {
            try
            {
                // Returns false instead of throwing when the save fails.
                _checklistRepository.Upsert(checklist, true);
                return true;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(UpdateChecklist));
                return false;
            }
        }

        /// <summary>
        /// Shows each expiry alert that is due, once, while its checklist is still unsubmitted.
        /// </summary>
        public Task CheckForChecklistAlerts()
        {
            // Due means still active, with its alert time reached and its expiry not yet passed.
            // For example, an alert at 16:30 for a 17:00 expiry shows from 16:30 until just before
            // 17:00, and never after. A null cache shows nothing.
            var due = ChecklistAlertsCache.ChecklistAlertList?.Where(a => a.IsActive && a.AlertTime <= DateTime.Now && a.ExpirationTime > DateTime.Now).ToList();
            if (due == null)
            {
                return Task.CompletedTask;
            }
            foreach (var alert in due)
            {
                // Marked shown before the instance is checked, so alerts of submitted or missing
                // checklists are dropped too. PerformChecklistAlertSave carries them over as
                // shown.
                alert.IsActive = false;
                var instance = _checklistRepository.Find(alert.InstanceIdentifier);
                if (instance == null || instance.IsSubmitted)
                {
                    continue;
                }
                // Dialogs are shown on the main thread, and this method returns before they are
                // closed. With no main page the alert is skipped, but it stays marked shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var page = Application.Current?.MainPage;
                    if (page != null)
                    {
                        await page.DisplayAlert(alert.ChecklistName, alert.AlertText, AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
                    }
                });
            }
            // All work above is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        public Checklist GetChecklistById(string identifier)
        {
            return _checklistRepository.FindAndTranslate(identifier, true);
        }

        /// <summary>
        /// Reads a checklist photo from the checklist blob store.
        /// </summary>
        public async Task<Stream> DownloadChecklistImage(string imageName)
        {
            try
            {
                // The client carries the current session token.
                var client = _httpClientHelperService.GetClient(await _sessionManager.GetToken());
                // The base URL and image name are joined with exactly one slash, even if the base
                // ends with one or the name starts with one. A null name throws and is caught
                // below.
                var response = await client.GetAsync(AppConfig.ServiceConfig.ChecklistBlobUrl.TrimEnd('/') + "/" + imageName.TrimStart('/'));
                // The whole body is read into memory. A non-success status returns null.
                return response.IsSuccessStatusCode ? new MemoryStream(await response.Content.ReadAsByteArrayAsync()) : null;
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(DownloadChecklistImage));
                return null;
            }
        }

        public List<Checklist> GetAllAnsweredChecklistInActiveTab()
        {
            // Active checklists of the store, with related models loaded, that have at least one
            // answered question.
            return StoreChecklists(true).Where(c => c.IsActive && HasAnswers(c)).ToList();
        }

        public void RetriveAndLogInstanceIds()
        {
            try
            {
                // Covers every stored checklist, not only the assigned store's, as
                // "identifier:status" entries joined by commas.
                var ids = _checklistRepository.FindAll().Select(c => $"{c.InstanceIdentifier}:{c.SubmissionStatus}");
                _loggingService.SendEventWithSplitData("Checklist Instance Ids", string.Join(",", ids), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(RetriveAndLogInstanceIds));
            }
        }
    }
}
