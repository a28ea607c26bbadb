/*
 * Reads Department rows as models with translated display text, and replaces the stored set. Both
 * finders map entities to models, fill ListAreaText and Name from the translation of each
 * ListAreaTextId, and sort by that text. UpsertAll clears the table and writes the given list
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common;
using Department = RalmeMex.Models.Department;

namespace RalmeMex.DataServices.DataLayer.ChecklistRepositories
{
    public class DepartmentsRepository : BaseRespository<Entities.Department>, IDepartmentsRepository
    {
        private readonly ITextValueTranslationRepository _textValueTranslationRepository;

        public DepartmentsRepository(ISqlite sqlite, ITextValueTranslationRepository textValueTranslationRepository)
            : base(sqlite)
        {
            TableName = "Department";
            PrimaryKeyName = "Key";
            ForeignKeyName = "ListAreaName";
            _textValueTranslationRepository = textValueTranslationRepository;

        }

        public List<Department> FindAllDepartmentModels()
        {
            PerfLogger.StartLog($"{"DepartmentsStorageService.FindAllDepartmentModels"}",
                    $"Start {"DepartmentsStorageService.FindAllDepartmentModels"}");
            List<Department> returnItems = null;
            try
            {

                returnItems = DepartmentMapper.Map(FindAll());
                foreach (var item in returnItems)
                {
                    // Both properties get the same translation, which is fetched once for each of
                    // them; a null translation result throws on TextValue and ends in the catch.
                    item.ListAreaText = _textValueTranslationRepository.FetchTextTranslation(item.ListAreaTextId).TextValue;
                    item.Name = _textValueTranslationRepository.FetchTextTranslation(item.ListAreaTextId).TextValue;
                }

                // The sort follows the translation, so the order is by displayed text, not by
                // ListAreaTextId.
                returnItems = returnItems.OrderBy(t => t.ListAreaText).ToList();
            }
            catch (Exception e)
            {
                // Errors are logged, not thrown: the caller gets null when reading or mapping
                // failed, or the unsorted list when a translation lookup failed.
                e.Log(GetType().FullName, nameof(FindAllDepartmentModels));
            }
            PerfLogger.EndLog($"{"DepartmentsStorageService.FindAllDepartmentModels"}",
                    $"End {"DepartmentsStorageService.FindAllDepartmentModels"}");
            return returnItems;
        }

        public List<Department> FindAllActiveDepartments(int[] areaTextIds)
        {
            PerfLogger.StartLog($"{"DepartmentsStorageService.FindAllActiveDepartments"}",
                    $"Start {"DepartmentsStorageService.FindAllActiveDepartments"}");
            List<Department> returnItems = null;
            try
            {
                // default(string) is null, which interpolates as empty text, so with a null or
                // empty id array only the EXISTS query runs.
                var areaPlaceholder = default(string);

                if (areaTextIds != null && areaTextIds.Length > 0)
                {
                    // For ids {4, 7} the prefix is "SELECT * FROM Department WHERE ListAreaTextId
                    // IN(4,7) UNION ", so those departments are returned even when unused; UNION
                    // also drops rows that both parts return.
                    areaPlaceholder = $"SELECT * FROM {TableName} WHERE ListAreaTextId IN({string.Join(",", areaTextIds)}) UNION ";
                }

                // A department counts as active when its ListAreaTextId appears in
                // ChecklistTemplate or in Checklist; the subqueries refer to the outer row through
                // the table name.
                var queryString = $"{areaPlaceholder} SELECT * FROM {TableName} WHERE EXISTS (SELECT 1 FROM ChecklistTemplate WHERE ListAreaTextId = {TableName}.ListAreaTextId UNION SELECT 1 FROM Checklist WHERE ListAreaTextId = {TableName}.ListAreaTextId)";
                returnItems = DepartmentMapper.Map(Database.Query<RalmeMex.Entities.Department>(queryString).ToList());
                foreach (var item in returnItems)
                {
                    item.ListAreaText = _textValueTranslationRepository.FetchTextTranslation(item.ListAreaTextId).TextValue;
                    item.Name = _textValueTranslationRepository.FetchTextTranslation(item.ListAreaTextId).TextValue;
                }
                returnItems = returnItems.OrderBy(t => t.ListAreaText).ToList();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, nameof(FindAllActiveDepartments));
            }
            PerfLogger.EndLog($"{"DepartmentsStorageService.FindAllActiveDepartments"}",
                    $"End {"DepartmentsStorageService.FindAllActiveDepartments"}");
            return returnItems;
        }

        /// <summary>
        /// A null list leaves the table as it is; an empty list clears it.
        /// </summary>
        public void UpsertAll(List<Department> departments)
        {
            if (departments == null)
                return;

           // Mapping runs before DeleteAll, so a mapping error leaves the stored rows in place;
           // DeleteAll then drops departments that are absent from the new list.
           var items = DepartmentMapper.Map(departments);

            DeleteAll();

            foreach (var item in items)
            {
                Upsert(item.Key, item);
            }
        }
    }
}
