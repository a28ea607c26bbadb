/*
 * Stores the list of localisation languages in the SQLite table LocalizedAppConstantLanguage,
 * keyed by LanguageCode, together with a last sync time for each language. Saving a downloaded
 * list replaces every stored row, but first copies each stored language's LastSyncDateTime onto
 * the matching downloaded row so sync times survive the refresh. Single languages can then read or
 * update their sync time by code.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common.Enums;
using RalmeMex.Entities;
using RalmeMex.DataServices.Mappers;

namespace RalmeMex.DataServices.DataLayer
{
    public class LanguageDataService : BaseRespository<LocalizedAppConstantLanguage>, ILanguageLocalisationRepository
    {

        public LanguageDataService(ISqlite sqlite)
             : base(sqlite)
        {
            // These settings tell the base repository which table and key column its Find, FindAll
            // and Update work on.
            TableName = "LocalizedAppConstantLanguage";
            PrimaryKeyName = "LanguageCode";
            ForeignKeyName = string.Empty;
        }

        public List<RalmeMex.Models.LocalizedAppConstantLanguage> FetchLocalisationLanguages()
        {
            try
            {
                // On failure this returns null, not an empty list, so callers need a null check.
                return Mappers.LocalizedAppConstantLanguageMapper.Map(FindAll());

            }
            catch (Exception e)
            {
                e.Log(typeof(DbManager).FullName, "FetchLocalisationLanguages");
            }

            return null;
        }

        public TransactionStatus SaveLocalisationLanguages(List<RalmeMex.Models.LocalizedAppConstantLanguage> localizedAppConstantLanguages)
        {
            try
            {
                List<RalmeMex.Entities.LocalizedAppConstantLanguage> downloadedlocalizedAppConstantLanguage = LocalizedAppConstantLanguageMapper.Map(localizedAppConstantLanguages);
                List<RalmeMex.Entities.LocalizedAppConstantLanguage> localizedAppConstantLanguagesEntityFormat = FindAll();
                // Sync times are only carried over when rows already exist. On a first save, the
                // downloaded rows are inserted with whatever sync time the mapper gave them.
                if (localizedAppConstantLanguagesEntityFormat != null && localizedAppConstantLanguagesEntityFormat.Count > 0)
                {
                    foreach (var localConstants in localizedAppConstantLanguagesEntityFormat)
                    {
                        foreach (var downConstants in downloadedlocalizedAppConstantLanguage)
                        {
                            // Matching is by exact LanguageCode, and the break assumes each code
                            // appears at most once in the downloaded list. A downloaded language
                            // with no stored row keeps its mapped sync time.
                            if (downConstants.LanguageCode == localConstants.LanguageCode)
                            {
                                downConstants.LastSyncDateTime = localConstants.LastSyncDateTime;
                                break;
                            }
                        }
                    }

                    // The old rows are cleared only after their sync times were copied, because
                    // they are no longer readable after this call.
                    _sqlite.GetConnection().DeleteAll<RalmeMex.Entities.LocalizedAppConstantLanguage>();
                }


                // The second argument runs the inserts in one transaction. An insert count of
                // zero, such as from an empty download, is reported as Failed even though the old
                // rows were already deleted.
                return _sqlite.GetConnection().InsertAll(downloadedlocalizedAppConstantLanguage, true) > 0 ? TransactionStatus.Success : TransactionStatus.Failed;

            }
            catch (Exception e)
            {
                e.Log(typeof(DbManager).FullName, "SaveLocalisationLanguages");
            }

            return TransactionStatus.Failed;
        }

        public string FetchLanguageLastSyncDateTime(string LanguageCode)
        {
            RalmeMex.Entities.LocalizedAppConstantLanguage timestamp = Find(LanguageCode, StorageKeyType.None);
            // A missing language gives an empty string, not null.
            if (timestamp == null) return "";
            return timestamp.LastSyncDateTime;
        }

        public bool SaveLanguageLastSyncDateTime(string languageCode, string lastSyncDateTime)
        {
            try
            {
                // A null code or time skips the update and returns false without logging.
                if (languageCode != null && lastSyncDateTime != null)
                {
                    Entities.LocalizedAppConstantLanguage localizedAppConstantLanguage = Find(languageCode);
                    localizedAppConstantLanguage.LastSyncDateTime = lastSyncDateTime;
                    Update(localizedAppConstantLanguage);
                    return true;
                }
            }
            catch (Exception e)
            {
                e.Log(typeof(DbManager).FullName, "SaveLanguageLastSyncDateTime");
            }


            return false;
        }

        
    }
}
