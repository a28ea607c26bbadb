/*
 * Converts whole lists of localized app constant languages between entity and model, copying the
 * code, display name and last sync time of each item.
 */
using RalmeMex.Entities;
using RalmeMex.Models;
using System.Collections.Generic;

namespace RalmeMex.DataServices.Mappers
{
    public static class LocalizedAppConstantLanguageMapper
    {
        /// <summary>
        /// The list is not checked for null, so a null list, or a null item in it, throws. The
        /// result has the same count and order as the input.
        /// </summary>
        public static List<Entities.LocalizedAppConstantLanguage> Map(List<Models.LocalizedAppConstantLanguage> model)
        {
            var entityLanguages = new List<RalmeMex.Entities.LocalizedAppConstantLanguage>();


            foreach (var item in model)
            {
                entityLanguages.Add
                    (
                        new Entities.LocalizedAppConstantLanguage
                        {
                            LanguageCode = item.LanguageCode,
                            LanguageDisplayName = item.LanguageDisplayName,
                            LastSyncDateTime = item.LastSyncDateTime
                        }
                    );
            }

            return entityLanguages;
        }

        /// <summary>
        /// The same rules hold in this direction: a null list or item throws, and order and count
        /// are kept. A new list is always returned, and the input list is left unchanged.
        /// </summary>
        public static List<Models.LocalizedAppConstantLanguage> Map(List<RalmeMex.Entities.LocalizedAppConstantLanguage> entity)
        {
            var modelLanguages = new List<Models.LocalizedAppConstantLanguage>();


            foreach (var item in entity)
            {
                modelLanguages.Add
                    (
                        new Models.LocalizedAppConstantLanguage
                        {
                            LanguageCode = item.LanguageCode,
                            LanguageDisplayName = item.LanguageDisplayName,
                            LastSyncDateTime = item.LastSyncDateTime
                        }
                    );
            }

            return modelLanguages;
        }

    }    
}
