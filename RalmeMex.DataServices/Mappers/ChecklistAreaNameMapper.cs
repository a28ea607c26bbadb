/*
 * Converts checklist area names between the app model and the download-report entity kept in
 * storage. Going to the entity, the caller's language code is stamped on each row, because the
 * model carries none; coming back, the language code is dropped. The list overloads run the
 * single-item Map on each element in order, so a null element becomes a null entry, and the list
 * argument itself must not be null.
 */
using System.Collections.Generic;
using RalmeMex.Models.DownloadReport;

namespace RalmeMex.DataServices.Mappers
{
    public class ChecklistAreaNameMapper
    {
        #region Public methods

        public static Entities.DownloadReport.ChecklistAreaName Map(ChecklistAreaName model, string languageCode)
        {
            if (model == null)
            {
                return null;
            }

            var entity = new Entities.DownloadReport.ChecklistAreaName
            {
                AreaTextId = model.AreaTextId,
                AreaName = model.AreaName,
                LanguageCode = languageCode
            };

            return entity;
        }

        public static ChecklistAreaName Map(Entities.DownloadReport.ChecklistAreaName entity)
        {
            if (entity == null)
            {
                return null;
            }

            var model = new ChecklistAreaName
            {
                AreaTextId = entity.AreaTextId,
                AreaName = entity.AreaName
            };

            return model;
        }

        /// <summary>
        /// Every row gets the same language code, and the result matches the input in length and
        /// order.
        /// </summary>
        public static List<Entities.DownloadReport.ChecklistAreaName> Map(List<ChecklistAreaName> models, string languageCode)
        {
            var entities = new List<Entities.DownloadReport.ChecklistAreaName>();

            foreach (var t in models)
            {
                entities.Add(Map(t, languageCode));
            }

            return entities;
        }

        public static List<ChecklistAreaName> Map(List<Entities.DownloadReport.ChecklistAreaName> entities)
        {
            var models = new List<ChecklistAreaName>();

            foreach (var t in entities)
            {
                models.Add(Map(t));
            }

            return models;
        }

        #endregion
    }
}
