/*
 * Downloads checklist area and checklist name metadata, checklist reports and stored name lists,
 * and serves the stored lists back to callers. Each REST or repository call is wrapped so that
 * failures are logged through the Log extension and turned into a quiet return, false or an empty
 * list instead of an exception. Names are saved and fetched under the culture code mapped from
 * AppConfig.SelectedLanguageCode, so fetches only see rows saved while the same language was
 * selected. Reports arrive as Base64 text and are written to disk as timestamped files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Services;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using RalmeMex.Models.DownloadReport;
using Newtonsoft.Json;
using ChecklistAreaNameMapper = RalmeMex.DataServices.Mappers.ChecklistAreaNameMapper;
using ChecklistNameMapper = RalmeMex.DataServices.Mappers.ChecklistNameMapper;


namespace RalmeMex.DataServices.DataLayer
{
    /// <summary>
    /// Holds one REST service and two name repositories for metadata, plus a file manager for
    /// report files, all supplied through the constructor.
    /// </summary>
    public class DownloadReportService : IDownloadReportService
    {
        IDownloadReportRestService _downloadReportRestService;
        IChecklistAreaNameRepository _checklistAreaNameRepository;
        IChecklistNameRepository _checklistNameRepository;
        IImageFileManager _imageFileManager;
        public DownloadReportService(IDownloadReportRestService downloadReportRestService,IChecklistAreaNameRepository checklistAreaNameRepository, IChecklistNameRepository checklistNameRepository, IImageFileManager imageFileManager)
        {
            _downloadReportRestService = downloadReportRestService;
            _checklistAreaNameRepository = checklistAreaNameRepository;
            _checklistNameRepository = checklistNameRepository;
            _imageFileManager = imageFileManager;
        }
        /// <summary>
        /// Area names are saved before checklist names, and each failure or empty list returns
        /// early. So if no area names arrive, checklist names are not saved even when some were
        /// downloaded. A null download returns without logging anything.
        /// </summary>
        public async Task DownloadSaveAreaChecklistMetadataAsync(string url)
        {

            try
            {
                ChecklistAreaMetadata checklistAreaMetadata = await _downloadReportRestService.DownloadAreaChecklistMetadataAsync(url);     
                
                if (checklistAreaMetadata != null)
                {
                    if (checklistAreaMetadata.ChecklistAreaNames.Count > 0)
                    {
                        // Names are mapped with the current language's API culture code so later
                        // fetches under the same language can find them.
                        if (!_checklistAreaNameRepository.SaveAreaNames(ChecklistAreaNameMapper.Map(checklistAreaMetadata.ChecklistAreaNames, CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode))))
                        {
                            // A fresh Exception is created only to carry the message into the
                            // shared Log extension, since no exception was thrown here.
                            new Exception().Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync - Downloaded Area names could not be saved");
                            return;
                        }

                    }
                    else
                    {
                        new Exception().Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync -  No Area names downloaded");
                        return;
                    }

                    if (checklistAreaMetadata.ChecklistNames.Count > 0)
                    {
                        if (!_checklistNameRepository.SaveChecklistNames(ChecklistNameMapper.Map(checklistAreaMetadata.ChecklistNames, CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode))))
                        {
                            new Exception().Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync - Downloaded Checklist names could not be saved");
                            return;
                        }

                    }
                    else
                    {
                        new Exception().Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync -  No Checklist names downloaded");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from the download, the mapping or the repositories all end here. The
                // caller sees a completed task and cannot tell success from failure.
                e.Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync - Failed to download and save");

            }


        }

        /// <summary>
        /// Unlike the method above, this only downloads and returns the metadata without saving it.
        /// </summary>
        public async Task<ChecklistAreaMetadata> DownloadAreaChecklistMetadataAsync(string url)
        {

            ChecklistAreaMetadata checklistAreaMetadata;
            try
            {
                checklistAreaMetadata = await _downloadReportRestService.DownloadAreaChecklistMetadataAsync(url);
            }
            catch (Exception e)
            {
                e.Log(typeof(DownloadReportService).ToString(), "DownloadSaveAreaChecklistMetadataAsync - Failed to download and save");
                // On failure the caller gets an empty metadata object instead of null, so it can
                // read it without a null check.
                checklistAreaMetadata = new ChecklistAreaMetadata();
            }

            return checklistAreaMetadata;
        }



        /// <summary>
        /// Returns true only when a non-empty payload was decoded and handed to the file manager.
        /// An empty response, invalid Base64, or a null reportFormat all end in false, and the last
        /// two are logged.
        /// </summary>
        public async Task<bool> DownloadSaveChecklistReportAsync(string url, List<ParameterValue> parameters, string reportFormat)
        {
            try
            {
                var checklistEntityString = await _downloadReportRestService.DownloadChecklistReportAsync(url, parameters);

                if (!string.IsNullOrEmpty(checklistEntityString))
                {
                    // The report body comes as Base64 text and is decoded to raw file bytes here.
                    // Text that is not valid Base64 throws FormatException, which the catch below
                    // handles.
                    byte[] decodedDataBytes = System.Convert.FromBase64String(checklistEntityString);
                    // The file name is built from local time to the second plus the lower-cased
                    // format. For example, reportFormat "PDF" gives
                    // ChecklistReport_yyyy-MM-dd_HH-mm-ss.pdf, so two reports in the same second
                    // get the same name.
                    _imageFileManager.SaveReportFile("", "ChecklistReport_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + "." + reportFormat.ToLower(), "DownloadedReports", decodedDataBytes);
                    return true;

                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                e.Log(typeof(DownloadReportService).ToString(), "DownloadSaveChecklistReportAsync - Report save failed");
            }
            return false;
        }


        /// <summary>
        /// Returns only the area names stored for the currently selected language, or an empty list
        /// if the repository call fails.
        /// </summary>
        public List<ChecklistAreaName> FetchChecklistAreaNames()
        {
            try
            {
                return ChecklistAreaNameMapper.Map(_checklistAreaNameRepository.FetchAreaNames(CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode)));
            }
            catch (Exception e)
            {
                e.Log(typeof(DownloadReportService).ToString(), nameof(FetchChecklistAreaNames), "Failed to fetch Checklist area names from SQLite");
            }

        
        return new List<ChecklistAreaName>();
        }


        /// <summary>
        /// Fetches checklist names for the given areas in the current language and keeps one entry
        /// per ListName. For example, rows (A, area1), (A, area2), (B, area1) become A and B.
        /// GroupBy keeps groups in order of first appearance, so the first stored row of each name
        /// wins.
        /// </summary>
        public List<ChecklistName> FetchChecklistNames(List<ChecklistAreaName> checklistAreaNames)
        {

            try
            {
                return ChecklistNameMapper.Map(
             _checklistNameRepository.FetchChecklistNames(checklistAreaNames, CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode))
             .GroupBy(car => car.ListName)
             .Select(g => g.First()).ToList());
            }
            catch (Exception e)
            {
                e.Log(typeof(DownloadReportService).ToString(), nameof(FetchChecklistNames), "Failed to fetch Checklist names from SQLite");
            }

            return new List<ChecklistName>();
        }

        /// <summary>
        /// Does the same as the overload above, but across all areas of the current language.
        /// </summary>
        public List<ChecklistName> FetchChecklistNames()
        {

            try
            {
                return ChecklistNameMapper.Map(
             _checklistNameRepository.FetchChecklistNames(CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode))
             .GroupBy(car => car.ListName)
             .Select(g => g.First()).ToList());
            }
            catch (Exception e)
            {
                e.Log(typeof(DownloadReportService).ToString(), nameof(FetchChecklistNames), "Failed to fetch all Checklist names from SQLite");
            }

            return new List<ChecklistName>();
        }



    }
}
