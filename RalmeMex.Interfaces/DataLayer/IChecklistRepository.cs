/*
 * Reads and writes checklist entities. Lookups by template, department, role or location return
 * either entities or translated models, and writes take models.
 */
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Entities;
using RalmeMex.Models;
using System.Collections.Generic;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface IChecklistRepository : IBaseRepository<Entities.Checklist>
    {
        Models.Checklist FindAndTranslate(string id, bool fetchRelatedModels);

        List<Entities.Checklist> FindAllInstancesForTemplateId(string templateId);

        List<Entities.Checklist> FindAllForDepartment(string department, string role);

        /// <summary>
        /// Translations are fetched by default, and related models only when requested.
        /// </summary>
        List<RalmeMex.Models.Checklist> FindAllForRole(string role, string locationIdentifier,
            bool fetchTranslations = true, bool fetchRelatedModels = false);
        List<RalmeMex.Models.Checklist> FindAllForLocation(string locationIdentifier,
            bool fetchTranslations = true, bool fetchRelatedModels = false);

        /// <summary>
        /// Inserts or updates from a model, and saves related models unless told not to.
        /// </summary>
        void Upsert(RalmeMex.Models.Checklist checklistModel, bool saveRelatedModels = true);

        void Delete(RalmeMex.Models.Checklist item);
        /// <summary>
        /// Filters by role and area name for a department badge count.
        /// </summary>
        List<Entities.Checklist> GetCheckListForDepartmentBadgeCount(string role, string areaName);
    }
}
