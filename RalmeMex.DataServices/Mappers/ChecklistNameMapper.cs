/*
 * Converts checklist names between the app model and the download-report entity. Going to storage,
 * each entity gets AreaTextId, ListId and ListName plus the language code the caller passes, since
 * the model has none; coming back, the language code is dropped. List overloads map element by
 * element in order, turning null elements into null entries, and the list argument must not be
 * null.
 */
using System.Collections.Generic;
using RalmeMex.Models.DownloadReport;

namespace RalmeMex.DataServices.Mappers
{
    public class ChecklistNameMapper
    {
        #region Public methods

        public static Entities.DownloadReport.ChecklistName Map(ChecklistName model, string languageCode)
        {
            if (model == null)
            {
                return null;
            }

            var entity = new Entities.DownloadReport.ChecklistName
            {
                AreaTextId = model.AreaTextId,
                ListId = model.ListId,
                ListName = model.ListName,
                LanguageCode = languageCode
            };

            return entity;
        }

        public static ChecklistName Map(Entities.DownloadReport.ChecklistName entity)
        {
            if (entity == null)
            {
                return null;
            }

            var model = new ChecklistName
            {
                AreaTextId = entity.AreaTextId,
                ListId = entity.ListId,
                ListName = entity.ListName
            };

            return model;
        }

        /// <summary>
        /// Every row in the result gets the same language code, and its length and order match the
        /// input.
        /// </summary>
        public static List<Entities.DownloadReport.ChecklistName> Map(List<ChecklistName> models, string languageCode)
        {
            var entities = new List<Entities.DownloadReport.ChecklistName>();

            foreach (var t in models)
            {
                entities.Add(Map(t, languageCode));
            }

            return entities;
        }

        public static List<ChecklistName> Map(List<Entities.DownloadReport.ChecklistName> entities)
        {
            var models = new List<ChecklistName>();

            foreach (var t in entities)
            {
                models.Add(Map(t));
            }

            return models;
        }

        #endregion
    }
}
