/*
 * Overwrites a checklist's text ids and list-type fields in place with values taken from its
 * associated master checklist template.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.DataLayer;
using Prism.Ioc;
using ModelToEntity = RalmeMex.Entities;
using EntityToModel = RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    public static class TranslationsMapper
    {
        /// <summary>
        /// Maps the specified checklist.
        /// </summary>
        /// <param name="checklist">Checklist.</param>
        public static void Map(EntityToModel.Checklist checklist)
        {
            // The template service is resolved from the application container on every call, so
            // the container must be set up before Map runs. The checklist's
            // AssociatedMasterChecklistIdentifier selects which template is fetched.
            var template = Common.Core.Settings.Container.Resolve<ITemplateDataService>().FetchChecklistTemplate(checklist.AssociatedMasterChecklistIdentifier);
            var assocMasterChk = ChecklistTemplateMapper.MapChecklistTemplate(template);
            // Only these seven fields of the given checklist are overwritten; all its other fields
            // keep their values, and the method returns nothing.
            checklist.NameTextId = assocMasterChk.NameTextId;
            checklist.ResponseTextId = assocMasterChk.ResponseTextId;
            checklist.ListAreaTextId = assocMasterChk.ListAreaTextId;
            checklist.ListRoleCodeValueId = assocMasterChk.ListRoleCodeValueId;
            checklist.ListTypeCodeValueId = assocMasterChk.ListTypeCodeValueId;
            checklist.LocalizedListType = assocMasterChk.LocalizedListType;
            checklist.SelectedFoodItemTextId = assocMasterChk.SelectedFoodItemTextId;
        }
    }
}
