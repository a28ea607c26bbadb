using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Entities;
using RalmeMex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Contains the definition for data services for checklist model and checklist entity objects.
    /// </summary>
    public interface IChecklistDataService : IBaseDataService
    {
        /// <summary>
        /// Downloads the new checklist templates from server.
        /// </summary>
        /// <param name="shouldDownloadDeptIcons">if set to <c>true</c> [should download department icons].</param>
        Task<bool> DownloadChecklistTemplates(bool shouldDownloadDeptIcons = true);

        /// <summary>
        /// Handles the downloading and transformation of checklist model and the child response and resposne options.
        /// </summary>
        /// <remarks>Uses the url provided in BaseDataService object's ServiceUrl property.</remarks>
        Task DownloadSubmittedChecklists();

        /// <summary>
        /// The method that saves the checklist alert details.
        /// </summary>
        void PerformChecklistAlertSave();

        /// <summary>
        /// Removes local checklists that match the given scored details and whose elected flag is
        /// zero; synchronous, unlike the download methods.
        /// </summary>
        void DeleteLocalChecklistsWithElectedFlagZero(List<Entities.ScoredChecklistDetails> resultObject);
        /// <summary>
        /// Loads child details for the given trigger identifiers; await it before using those
        /// children.
        /// </summary>
        Task LoadChildDetails(List<string> TriggerObject);
    }
}
