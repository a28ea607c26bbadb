/*
 * Keeps the app's language list and translated text strings in step with the server. Language
 * lists come from a REST service and are saved through the localisation repository. When the
 * repository holds nothing, or saving fails, a fixed list of 13 languages is returned instead.
 * DefaultLanguages and FetchActiveLanguagesForLogin can call each other, and the
 * _loginLanguagesSaveFailed flag stops that from looping. Translation updates fetch key/value
 * pairs and merge them into a per-language resource file under the image file manager's storage
 * path through UpdateResourceFile, then replace AppConfig.Translate with a fresh
 * TranslateExtension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Common.Enums;
using RalmeMex.Common.Localization;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Ioc;
using static RalmeMex.Common.Core.Settings;

namespace RalmeMex.DataServices
{
    public class LanguageService : ILanguageService
    {
        #region Private Variables
        private readonly ILanguageLocalisationRepository _languageLocalisationRepository;
        private readonly ILanguageRestService _languageRestService;
        private readonly IImageFileManager _imageFileManager;
        /// <summary>
        /// True only while FetchActiveLanguagesForLogin is waiting on DefaultLanguages after a
        /// failed save. DefaultLanguages reads it to skip the server call, and the finally block
        /// there sets it back to false.
        /// </summary>
        private bool _loginLanguagesSaveFailed;
        #endregion

        #region Constructor
        public LanguageService(ILanguageLocalisationRepository languageLocalisationRepository,
            ILanguageRestService languageRestService)
        {
            this._languageLocalisationRepository = languageLocalisationRepository;
            this._languageRestService = languageRestService;
            // Resolved from the shared container rather than injected; it is used only to find the
            // storage folder for the updated resource files.
            _imageFileManager = Settings.Container.Resolve<IImageFileManager>();
        }
        #endregion

        #region Public Methods
        public async Task<List<LocalizedAppConstantLanguage>> DefaultLanguages()
        {
            List<LocalizedAppConstantLanguage> languageList = _languageLocalisationRepository.FetchLocalisationLanguages();
            // The server is tried only when the local store is null or empty and no login-list
            // save has just failed. Example: a fresh install with an empty table calls the login
            // endpoint, saves the result and reads it back here.
            if((languageList == null || languageList.Count == 0) && !_loginLanguagesSaveFailed)
            {
               // FetchActiveLanguagesForLogin can call back into DefaultLanguages when saving
               // fails. That inner call skips the server and falls back to the built-in list.
               await FetchActiveLanguagesForLogin();
                languageList = _languageLocalisationRepository.FetchLocalisationLanguages();
            }
          
            // A list reaches the caller only if it has at least one entry. Otherwise the built-in
            // list below is used, including when the server call also gave nothing.
            if (languageList != null && languageList.Count > 0)
            {
                return languageList;
            }
            
            // Built fresh on every call, so callers may change the returned list without affecting
            // later calls.
            List<LocalizedAppConstantLanguage> returndefaultlanguageList = new List<LocalizedAppConstantLanguage>()
            {
                new LocalizedAppConstantLanguage{ LanguageCode = "en-US", LanguageDisplayName = "English (US)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "ru-RU", LanguageDisplayName = "Русский язык"},
                new LocalizedAppConstantLanguage{ LanguageCode = "uk-UA", LanguageDisplayName = "українѝька мова"},
                new LocalizedAppConstantLanguage{ LanguageCode = "en-GB", LanguageDisplayName = "English (UK)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "fr-CA", LanguageDisplayName = "français (Canadien)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "fr-FR", LanguageDisplayName = "français (France)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "es-ES", LanguageDisplayName = "español (España)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "es-MX", LanguageDisplayName = "español (America latina)"},
                new LocalizedAppConstantLanguage{ LanguageCode = "it-IT", LanguageDisplayName = "italiano"},
                new LocalizedAppConstantLanguage{ LanguageCode = "zh-CHS", LanguageDisplayName = "简体中文"},
                new LocalizedAppConstantLanguage{ LanguageCode = "de-DE", LanguageDisplayName = "Deutsch"},
                new LocalizedAppConstantLanguage{ LanguageCode = "pt-BR", LanguageDisplayName = "Português"},
                new LocalizedAppConstantLanguage{ LanguageCode = "ja-JP", LanguageDisplayName = "日本語"}
            };
            return returndefaultlanguageList;
        }

        /// <summary>
        /// Fetches the full language list, saves it locally and returns it. A null or empty reply
        /// is returned as is and nothing is saved. If saving fails, the result is replaced by
        /// DefaultLanguages. With an empty store that goes on to the login endpoint, whose own
        /// failed save sets the flag and ends in the built-in list, so the chain stops after one
        /// extra server call.
        /// </summary>
        public async Task<List<LocalizedAppConstantLanguage>> FetchActiveLanguages()
        {
            Exception logger = new Exception();

            List<LocalizedAppConstantLanguage> languagelist = await _languageRestService.GetActiveLanguagesRestCall(ServiceConfig.GetLocalisationLanguages);
            if (languagelist != null && languagelist.Count > 0)
            {
                //Save the language list
                TransactionStatus transactionStatus = _languageLocalisationRepository.SaveLocalisationLanguages(languagelist);
                if (transactionStatus == TransactionStatus.Failure)
                {
                    languagelist = await DefaultLanguages();
                    logger.Log(GetType().FullName, $"FetchActiveLanguages - Failed to save language list to SQLiteDB");
                }
            }
            return languagelist;
        }
        /// <summary>
        /// Same as FetchActiveLanguages but against the login endpoint. On a failed save the flag
        /// is raised around the DefaultLanguages call so that call does not come back here. The
        /// finally resets it even if DefaultLanguages throws, so later calls are not stuck on the
        /// built-in list.
        /// </summary>
        public async Task<List<LocalizedAppConstantLanguage>> FetchActiveLanguagesForLogin()
        {
            Exception logger = new Exception();

            List<LocalizedAppConstantLanguage> languagelist = await _languageRestService.GetActiveLanguagesRestCall(ServiceConfig.GetLocalisationLanguagesForLogin);
            if (languagelist != null && languagelist.Count > 0)
            {
                //Save the language list
                TransactionStatus transactionStatus = _languageLocalisationRepository.SaveLocalisationLanguages(languagelist);
                if (transactionStatus == TransactionStatus.Failure)
                {
                    _loginLanguagesSaveFailed = true;
                    try
                    {
                        languagelist = await DefaultLanguages();
                    }
                    finally
                    {
                        _loginLanguagesSaveFailed = false;
                    }
                    logger.Log(GetType().FullName, $"FetchActiveLanguages - Failed to save language list to SQLiteDB");
                }
            }
            return languagelist;
        }
        /// <summary>
        /// Downloads the translations for one language, merges them into that language's resource
        /// file and records the sync time. The result is the repository's result for saving that
        /// time. It is false for a null or empty code, an empty download, a failed file write, or
        /// any exception, which the catch swallows.
        /// </summary>
        public async Task<bool> UpdateStaticResourcesForLanguage(string languageCode)
        {
            try
            {
                if (!string.IsNullOrEmpty(languageCode))
                {
                    // The comparison ignores case, so "NaN" or "NAN" are also treated as en-US.
                    if (languageCode.ToLower().Equals("nan"))
                    {
                        languageCode = "en-US";
                    }

                    AppConfig.Translate = new TranslateExtension();

                    List<LocalizedAppConstant> latestResource = await FetchStaticResourceValues(languageCode);

                    if (latestResource != null && latestResource.Count > 0)
                    {
                        // For "fr-FR" this names
                        // RalmeMex.Common.Resources.UpdatedAppResources.fr-FR.resx inside the
                        // storage folder, so each language has its own file.
                        string resourceFile = Path.Combine(_imageFileManager.GetStoragePath(), $"{nameof(RalmeMex)}.Common.Resources.UpdatedAppResources.{languageCode}.resx");
                        // ToDictionary throws on a repeated key, and the catch turns that into
                        // false. Distinct removes only entries its equality treats as the same, so
                        // two entries with one TextValueName but different values still throw.
                        // Null text values are stored as empty strings.
                        Dictionary<string, string> anotherDictionary = latestResource.Distinct().ToDictionary
                           (x => x.TextValueName, x => x.TextValue ?? "");
                        //Update the resource file with the new values fetched from the db or service
                        if (UpdateResourceFile(anotherDictionary, resourceFile))
                        {
                            // A fresh instance is created only after the file is rewritten; if the
                            // write fails, the instance made before the fetch stays in place.
                            AppConfig.Translate = new TranslateExtension();
                            // The "s" format gives a sortable UTC stamp of the form
                            // yyyy-MM-ddTHH:mm:ss.
                            return _languageLocalisationRepository.SaveLanguageLastSyncDateTime(languageCode, DateTime.UtcNow.ToString("s"));
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Takes the login-page translations from the login-languages endpoint instead of the
        /// per-language resource call. Only entries whose LanguageCode equals the code exactly,
        /// case included, are written; with no match nothing changes. No sync time is saved, and
        /// the method returns false on every path.
        /// </summary>
        public async Task<bool> UpdateStaticResourcesForLoginPage(string languageCode)
        {
            try
            {
                if (!string.IsNullOrEmpty(languageCode))
                {
                    if (languageCode.ToLower().Equals("nan"))
                    {
                        languageCode = "en-US";
                    }

                    AppConfig.Translate = new TranslateExtension();
                    List<LoginPageLanguages> latestLanguages = await _languageRestService.GetLoginLanguagesRestCall(ServiceConfig.GetLocalisationLanguagesForLogin);

                    if (latestLanguages != null && latestLanguages.Count() > 0)
                    {
                        foreach (LoginPageLanguages ln in latestLanguages)
                        {
                            if (ln.LanguageCode == languageCode)
                            {
                                var latestResource = ln.Translations;
                                string resourceFile = Path.Combine(_imageFileManager.GetStoragePath(), $"{nameof(RalmeMex)}.Common.Resources.UpdatedAppResources.{languageCode}.resx");
                                Dictionary<string, string> anotherDictionary = latestResource.Distinct().ToDictionary
                                   (x => x.Key, x => x.Value);
                                //Update the resource file with the new values fetched from the db or service
                                if (UpdateResourceFile(anotherDictionary, resourceFile))
                                {
                                    AppConfig.Translate = new TranslateExtension();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Builds the URL by appending the code straight onto the configured base, for example base
        /// + "de-DE", so the base must already end where the code belongs. Whatever the REST
        /// service returns, null included, is passed through.
        /// </summary>
        public async Task<List<LocalizedAppConstant>> FetchStaticResourceValues(string languageCode)
        {
            Exception logger = new Exception();
            StringBuilder url = new StringBuilder(ServiceConfig.GetStaticResourceValues);
            url.Append(languageCode);
            // Get the latest resources for the language
            List<LocalizedAppConstant> returnResult = await _languageRestService.GetLatestResourceforLanguage(url.ToString());

            return returnResult;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Writes resourceData into the resource file at resourcePath, keeping entries already in
        /// the file. Example: the file holds {A:1, B:2} and resourceData is {B:3, C:4}, so the file
        /// is rewritten as {A:1, B:3, C:4}. When the file is missing, resourceData itself is
        /// written. Returns true after a write; an exception in the catch-block write is not caught
        /// and reaches the caller.
        /// </summary>
        public bool UpdateResourceFile(Dictionary<string, string> resourceData, string resourcePath)
        {
            Dictionary<string, string> existingResources = new Dictionary<string, string>();

            try
            {
                if (File.Exists(resourcePath))
                {
                    using (FileStream stream = new FileStream(resourcePath, FileMode.Open, FileAccess.Read))
                    {
                        using (ResourceReader reader = new ResourceReader(stream))
                        {
                            existingResources.Clear();
                            // Each pass rebuilds the whole dictionary from the reader, so after
                            // the loop it holds every stored entry; for a file with no entries it
                            // stays empty.
                            foreach (System.Collections.DictionaryEntry de in reader)
                            {
                                String key = (string)de.Key;
                                var value = de.Value;
                                existingResources = reader.Cast<System.Collections.DictionaryEntry>().ToDictionary(d => d.Key.ToString(), v => v.Value?.ToString() ?? "");
                            }
                            reader.Close();
                        }
                    }

                    //Update exisitng resource file with values fetched from db or service
                    foreach (KeyValuePair<string, string> entry in resourceData)
                    {
                        if (existingResources.ContainsKey(entry.Key))
                        {
                            existingResources[entry.Key] = entry.Value;
                        }
                        else
                        {
                            existingResources.Add(entry.Key, entry.Value);
                        }
                    }
                }
                else
                {
                    // The caller's dictionary is used directly, not copied.
                    existingResources = resourceData;
                }
                String directoryName = Path.GetDirectoryName(resourcePath);
                if (!String.IsNullOrEmpty(directoryName))
                {
                    // Creates any missing folders and does nothing when they already exist.
                    Directory.CreateDirectory(directoryName);
                }

                // FileMode.Create truncates an existing file, so the merged dictionary must be
                // complete before this point.
                using (FileStream stream = new FileStream(resourcePath, FileMode.Create, FileAccess.Write))
                {
                    using (ResourceWriter writer = new ResourceWriter(stream))
                    {
                        foreach (KeyValuePair<string, string> entry in existingResources)
                        {
                            // Values are stored as strings; Generate then writes the collected
                            // entries to the stream.
                            writer.AddResource(entry.Key, existingResources[entry.Key]);
                        }
                        writer.Generate();
                        writer.Close();

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // On any failure while reading, merging or writing, the file is rebuilt from
                // resourceData alone, so entries that existed only in the old file are lost.
                existingResources = resourceData;
                //Update resource file
                String directoryName = Path.GetDirectoryName(resourcePath);
                if (!String.IsNullOrEmpty(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                using (FileStream stream = new FileStream(resourcePath, FileMode.Create, FileAccess.Write))
                {
                    using (ResourceWriter writer = new ResourceWriter(stream))
                    {
                        foreach (KeyValuePair<string, string> entry in existingResources)
                        {
                            writer.AddResource(entry.Key, existingResources[entry.Key]);
                        }
                        writer.Generate();
                        writer.Close();

                        return true;
                    }
                }
            }
        }
        #endregion
    }
}
