using System.Collections.Generic;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Entities;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Template sources split by role; listAreaName narrows the result when given.
    /// </summary>
    public interface IDataServices
    {
        /// <summary>
        /// Collects a list of form and quiz templates for the Associate role
        /// </summary>
        /// <returns>The <see cref="List{ChecklistTemplate}"/></returns>
        List<ChecklistTemplate> FetchAssociateChecklistTemplates(string listAreaName = null);

        /// <summary>
        /// Collects a list of form and quiz templates for the Manager role
        /// </summary>
        /// <returns>The <see cref="List{ChecklistTemplate}"/></returns>
        List<ChecklistTemplate> FetchManagerChecklistTemplates(string listAreaName = null);

        /// <summary>
        /// Returns templates that can be filled in without a connection.
        /// </summary>
        List<ChecklistTemplate> FetchOfflineChecklistTemplates();

        /// <summary>
        /// Returns the templates that feed the badge counts for a role and list area.
        /// </summary>
        List<ChecklistTemplate> GetAssociateChecklistTemplatesForBadgeCount(ChecklistRole role, string listAreaName);
    }
}
