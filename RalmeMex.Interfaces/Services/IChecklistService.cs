using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Models;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{

    /// <summary>
    /// Defines the <see cref="IChecklistService" />
    /// </summary>
    public interface IChecklistService : IBaseDataService
    {
        /// <summary>
        /// The SubmitAllManuallySubmittedChecklistsAsync
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> SubmitAllManuallySubmittedChecklistsAsync();

        /// <summary>
        /// The DownloadActiveChecklistFromBlobStorage
        /// </summary>
        /// <param name="checklistHeaderModel">The checklistHeaderModel<see cref="ChecklistHeaderModel"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task DownloadActiveChecklistFromBlobStorage(ChecklistHeaderModel checklistHeaderModel);

        /// <summary>
        /// The DownloadActiveChecklistFromBlobStorage
        /// </summary>
        /// <param name="checklistHeaderModel">The checklistHeaderModel<see cref="Checklist"/></param>
        /// <returns>The <see cref="Task{Checklist}"/></returns>
        Task<Checklist> DownloadActiveChecklistFromBlobStorage(Checklist checklistHeaderModel);

        /// <summary>
        /// The SubmitChecklistManuallyAsync
        /// </summary>
        /// <param name="checklist">The checklist<see cref="Checklist"/></param>
        /// <returns>The <see cref="Task{bool}"/></returns>
        /// <param name="manualSubmit"></param>
        Task<bool> SubmitChecklistManuallyAsync(Checklist checklist, bool manualSubmit = true);

        /// <summary>
        /// The GetChecklistHistoryMetaDataAsync
        /// </summary>
        /// <param name="role">The role<see cref="string"/></param>
        /// <param name="departmentName"> Dept Name to download only selected dept</param>
        /// <param name="saveReviews">The saveReviews<see cref="bool"/></param>
        /// <param name="filterDevice">The filterDevice<see cref="bool"/></param>
        /// <returns>The <see cref="Task{List{Checklist}}"/></returns>
        Task<List<Checklist>> GetChecklistHistoryMetaDataAsync(string role, string departmentName, bool saveReviews = false, bool filterDevice = false);

        /// <summary>
        /// The GetChecklistHistoryByStorageURL
        /// </summary>
        /// <param name="storageURL">The storageURL<see cref="string"/></param>
        /// <param name="instanceIdentifier">The instanceIdentifier<see cref="string"/></param>
        /// <returns>The <see cref="Task{Checklist}"/></returns>
        Task<Checklist> GetChecklistHistoryByStorageURL(string storageURL, string instanceIdentifier);

        /// <summary>
        /// Sends the not-available flags for questions to the server and returns whether the update
        /// succeeded.
        /// </summary>
        Task<bool> UpdateQuestionNotAvailableStatusAsync(List<QuestionNotAvailableRequestModel> questionNotAvailables);

        /// <summary>
        /// The UpdateChecklist
        /// </summary>
        /// <param name="checklist">The checklist<see cref="Checklist"/></param>
        /// <returns>The <see cref="bool"/></returns>
        bool UpdateChecklist(Checklist checklist);

        /// <summary>
        /// The SyncAllUnsyncedReviews
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        Task SyncAllUnsyncedReviews();

        /// <summary>
        /// The SubmitChecklistAsync
        /// </summary>
        /// <param name="submissionChecklist">The submissionChecklist<see cref="Checklist"/></param>
        /// <param name="selectedFoodItem">The selectedFoodItem<see cref="FoodItem"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task SubmitChecklistAsync(Checklist submissionChecklist, FoodItem selectedFoodItem);

        /// <summary>
        /// The CheckForChecklistAlerts
        /// </summary>
        Task CheckForChecklistAlerts();

        /// <summary>
        /// The GetChecklistById
        /// </summary>
        /// <param name="identifier">The identifier<see cref="string"/></param>
        /// <returns>The <see cref="Checklist"/></returns>
        Checklist GetChecklistById(string identifier);

        /// <summary>
        /// The TrySubmitAllManuallySubmittedChecklistsAsync
        /// </summary>
        /// <param name="isNetworkChangedInvoke">The isNetworkChangedInvoke<see cref="bool"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> TrySubmitAllManuallySubmittedChecklistsAsync(bool isNetworkChangedInvoke = false);

        /// <summary>
        /// The AutoSubmitPartialCompleteChecklistAsync
        /// </summary>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> AutoSubmitPartialCompleteChecklistAsync();

        /// <summary>
        /// The SubmitManagerChecklistReviews
        /// </summary>
        /// <param name="listReviews">The listReviews<see cref="List{ListReview}"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> SubmitManagerChecklistReviews(List<ListReview> listReviews);

        /// <summary>
        /// The DownloadChecklistImage
        /// </summary>
        /// <param name="imageName">The imageName<see cref="string"/></param>
        /// <returns>The <see cref="Task{Stream}"/></returns>
        Task<Stream> DownloadChecklistImage(string imageName);

        /// <summary>
        /// Returns checklists from the active tab that already hold answers.
        /// </summary>
        List<Checklist> GetAllAnsweredChecklistInActiveTab();

        /// <summary>
        /// Reads the stored instance identifiers and writes them to the log.
        /// </summary>
        void RetriveAndLogInstanceIds();
    }
}
