/*
 * Drives a screen where the user picks a date range, report areas, checklists, completion
 * statuses, required-question filters and a file format, then downloads a checklist report.
 * Changing either date resets all area and checklist choices and clears the metadata cache key.
 * Tapping Select Areas then loads the area and checklist metadata for that range and opens a
 * selector page with the shared AreaNames object. When the selector returns, OnNavigatedTo copies
 * the chosen items back, and choosing areas rebuilds the checklist options from the cached
 * metadata. Every toggle and every return re-runs ValidateDownloadParameters, which gates the
 * download button; the download handler turns all choices into a name/value parameter list and
 * passes it with a templated URL to the report service.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Models.DownloadReport;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace RalmeMex.ViewModels
{
    public class DownloadChecklistReportViewModel : BaseViewModel, IDownloadChecklistReportViewModel
    {
        List<MultiSelectListItem> AllChecklistNames = new List<MultiSelectListItem>();
        string _reportFromDate = "";
        /// <summary>
        /// The From date of the range whose metadata was last loaded. Together with
        /// _lastReportToDate it lets FetchAreaAndChecklistDetails skip a reload;
        /// ClearAreaAndChecklistNames empties both so the next fetch always reloads.
        /// </summary>
        private string _lastReportFromDate { get; set; }
        string _reportToDate = "";
        private string _lastReportToDate { get; set; }
        /// <summary>
        /// These initial picker limits are replaced in the constructor: From runs from six months
        /// ago to seven days ago, and To runs from six months ago to today.
        /// </summary>
        DateTime _allowedMaximumFromDate = DateTime.Now.AddMonths(1).Date;
        DateTime _allowedMinimumFromDate = DateTime.Now.AddYears(-1).Date;
        DateTime _allowedMaximumToDate = DateTime.Now.AddMonths(2).Date;
        DateTime _allowedMinimumToDate = DateTime.Now.AddMonths(-6).Date;
        /// <summary>
        /// The placeholder text doubles as a sentinel. ValidateDownloadParameters treats a display
        /// value equal to this translated text as "no area chosen".
        /// </summary>
        string _selectedAreaNames = AppConfig.Translate.GetValue("REPORT_NO_AREAS_SELECTED");
        string _selectedChecklistNames = AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED");
        IDownloadReportService _downloadReportService;
        IImageFileManager _imageFileManager;
        /// <summary>
        /// Rebuilt from scratch by SetInputParameters before each download. Names may repeat
        /// (Department, ChecklistName, Status, IsQuestionRequired), one entry for each chosen
        /// value.
        /// </summary>
        List<ParameterValue> ReportParameterValues = new List<ParameterValue>();
        /// <summary>
        /// The format tap handlers keep exactly one of these three flags true, and XLSX starts
        /// selected. GetReportFormat reads them in the order PDF, CSV, XLSX.
        /// </summary>
        bool _pDFFormat = false;
        bool _cSVFormat = false;
        bool _xLSXFormat = true;
        /// <summary>
        /// Status filters. At least one of the three must be on, and at least one of the two
        /// Required flags, before the download is enabled.
        /// </summary>
        bool _completed = false;
        bool _notCompleted = false;
        bool _partiallyCompleted = false;
        bool _requiredYes = false;
        bool _requiredNo = false;
        bool _isDownloadReportEnabled;
        DownloadReportButtonStates _downloadButtonState = DownloadReportButtonStates.Disabled;
        string _downloadButtonText = AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT");
        /// <summary>
        /// All checklists from the last metadata load, each tagged with the AreaTextId of its area.
        /// They are the source for the checklist options built per selected area and for resolving
        /// chosen names back to ListIds.
        /// </summary>
        private List<ChecklistName> _ChecklistNames = new List<ChecklistName>();
        private List<ChecklistAreaName> _ChecklistAreaNames = new List<ChecklistAreaName>();
        /// <summary>
        /// AreaNames and ChecklistNames are handed by reference to the selector page. Each holds
        /// the option list, the selected items and their joined display text.
        /// </summary>
        public MultiSelectListItems AreaNames;
        public MultiSelectListItems ChecklistNames;
        public string DownloadButtonText
        {
            get
            {
                return _downloadButtonText;
            }
            set
            {
                _downloadButtonText = value;
                RaisePropertyChanged(nameof(DownloadButtonText));
            }
        }

        public DownloadReportButtonStates DownloadButtonState
        {
            get
            {
                return _downloadButtonState;
            }
            set
            {
                _downloadButtonState = value;
                RaisePropertyChanged(nameof(DownloadButtonState));
            }
        }

        public bool IsDownloadReportEnabled
        {
            get
            {
                return _isDownloadReportEnabled;
            }
            set
            {
                _isDownloadReportEnabled = value;
                RaisePropertyChanged(nameof(IsDownloadReportEnabled));
            }
        }


        public bool RequiredNo
        {
            get
            {
                return _requiredNo;
            }
            set
            {
                _requiredNo = value;
                RaisePropertyChanged(nameof(RequiredNo));
            }
        }

        public bool RequiredYes
        {
            get
            {
                return _requiredYes;
            }
            set
            {
                _requiredYes = value;
                RaisePropertyChanged(nameof(RequiredYes));
            }
        }

        public bool PartiallyCompleted
        {
            get
            {
                return _partiallyCompleted;
            }
            set
            {
                _partiallyCompleted = value;
                RaisePropertyChanged(nameof(PartiallyCompleted));
            }
        }

        public bool NotCompleted
        {
            get
            {
                return _notCompleted;
            }
            set
            {
                _notCompleted = value;
                RaisePropertyChanged(nameof(NotCompleted));
            }
        }

        public bool Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                _completed = value;
                RaisePropertyChanged(nameof(Completed));
            }
        }

        public bool PDFFormat
        {
            get
            {
                return _pDFFormat;
            }
            set
            {
                _pDFFormat = value;
                RaisePropertyChanged(nameof(PDFFormat));
            }
        }

        public bool CSVFormat
        {
            get
            {
                return _cSVFormat;
            }
            set
            {
                _cSVFormat = value;
                RaisePropertyChanged(nameof(CSVFormat));
            }
        }

        public bool XLSXFormat
        {
            get
            {
                return _xLSXFormat;
            }
            set
            {
                _xLSXFormat = value;
                RaisePropertyChanged(nameof(XLSXFormat));
            }
        }

        public DelegateCommand PDFFormatTappedCommand { get; }
        public DelegateCommand CSVFormatTappedCommand { get; }
        public DelegateCommand XLSXFormatTappedCommand { get; }
        public DelegateCommand CompletedTappedCommand { get; }
        public DelegateCommand PartiallyCompletedTappedCommand { get; }
        public DelegateCommand NotCompletedTappedCommand { get; }
        public DelegateCommand RequiredYesTappedCommand { get; }
        public DelegateCommand RequiredNoTappedCommand { get; }
        public DelegateCommand SelectAreasTappedCommand { get; }
        public DelegateCommand SelectChecklistsTappedCommand { get; }
        public DelegateCommand ClearReportParametersCommand { get; }


        /// <summary>
        /// Shown under the Select Areas control. It is either the joined names returned by the
        /// selector or the translated placeholder.
        /// </summary>
        public string SelectedAreaNames
        {
            get
            {
                return _selectedAreaNames;
            }
            set
            {
                _selectedAreaNames = value;
                RaisePropertyChanged(nameof(SelectedAreaNames));
            }
        }

        public string SelectedChecklistNames
        {
            get
            {
                return _selectedChecklistNames;
            }
            set
            {
                _selectedChecklistNames = value;
                RaisePropertyChanged(nameof(SelectedChecklistNames));
            }
        }
        public DateTime AllowedMinimumToDate
        {
            get
            {
                return _allowedMinimumToDate;
            }
            set
            {
                _allowedMinimumToDate = value;
                RaisePropertyChanged(nameof(AllowedMinimumToDate));
            }
        }

        public DateTime AllowedMaximumToDate
        {
            get
            {
                return _allowedMaximumToDate;
            }
            set
            {
                _allowedMaximumToDate = value;
                RaisePropertyChanged(nameof(AllowedMaximumToDate));
            }
        }

        public DateTime AllowedMinimumFromDate
        {
            get
            {
                return _allowedMinimumFromDate;
            }
            set
            {
                _allowedMinimumFromDate = value;
                RaisePropertyChanged(nameof(AllowedMinimumFromDate));
            }
        }

        public DateTime AllowedMaximumFromDate
        {
            get
            {
                return _allowedMaximumFromDate;
            }
            set
            {
                _allowedMaximumFromDate = value;
                RaisePropertyChanged(nameof(AllowedMaximumFromDate));
            }
        }

        /// <summary>
        /// Acts only when the value really changes. A non-empty From date narrows the To picker to
        /// the window described in SetDateRange and clears a To date that falls outside it. Any
        /// change then drops the area and checklist selection, because the metadata depends on the
        /// range.
        /// </summary>
        public string ReportFromDate
        {
            get
            {
                return _reportFromDate;
            }
            set
            {
                if (_reportFromDate != value)
                {
                    _reportFromDate = value;
                    if (_reportFromDate != null && !string.IsNullOrEmpty(_reportFromDate))
                    {
                        DateTime fromDate;
                        AllowedMaximumToDate = DateTime.Now.Date;
                        // If parsing fails, fromDate stays DateTime.MinValue. The To window then
                        // becomes the first 30 days of year 1, so any To date already set is
                        // cleared.
                        DateTime.TryParse(_reportFromDate, out fromDate);
                        AllowedMinimumToDate = fromDate;
                        AllowedMaximumToDate = ((DateTime.Now.Date > AllowedMinimumToDate.AddDays(30).Date) ? AllowedMinimumToDate.AddDays(30).Date : DateTime.Now.Date);
                        if (!string.IsNullOrEmpty(ReportToDate))
                        {
                            DateTime toDate;
                            // A To date that cannot be parsed becomes DateTime.MinValue, which
                            // lies below a parsed minimum, so it is cleared as well.
                            DateTime.TryParse(ReportToDate, out toDate);
                            DateTime valueToSet = toDate;
                            if (valueToSet < AllowedMinimumToDate || valueToSet > AllowedMaximumToDate)
                            {
                                // Assigning through the property runs the ReportToDate setter,
                                // which raises its own change event and clears the selections too.
                                ReportToDate = string.Empty;
                            }
                        }
                    }
                    RaisePropertyChanged(nameof(AllowedMinimumToDate));
                    RaisePropertyChanged(nameof(AllowedMaximumToDate));
                    RaisePropertyChanged(nameof(ReportFromDate));
                    // This also empties the cached range keys, so the next Select Areas tap
                    // fetches metadata for the new range.
                    ClearAreaAndChecklistNames();
                }
            }
        }

        /// <summary>
        /// The To date only resets selections when it changes. It never moves the pickers' limits,
        /// which depend only on the From date.
        /// </summary>
        public string ReportToDate
        {
            get
            {
                return _reportToDate;
            }
            set
            {
                if (_reportToDate != value)
                {
                    _reportToDate = value;
                    RaisePropertyChanged(nameof(ReportToDate));
                    ClearAreaAndChecklistNames();
                }
            }
        }

        public DelegateCommand DownloadChecklistDetailsReport { get; }

        /// <summary>
        /// Only navigationService is checked for null; the two download services are stored as
        /// given. The date limits set here match SetDateRange when no From date is chosen.
        /// </summary>
        public DownloadChecklistReportViewModel(INavigationServiceExtension navigationService,
            IDownloadReportService downloadReportService,IImageFileManager imageFileManager)
        {
            AllowedMaximumFromDate = DateTime.Now.AddDays(-7).Date;
            AllowedMaximumToDate = DateTime.Now.Date;
            AllowedMinimumFromDate = DateTime.Now.AddMonths(-6).Date;
            AllowedMinimumToDate = DateTime.Now.AddMonths(-6).Date;
            ChecklistNames = new MultiSelectListItems();
            AreaNames = new MultiSelectListItems();
            DownloadChecklistDetailsReport = new DelegateCommand(async () => { await DownloadChecklistDetailsReportHandler(); });
            NavigationService = navigationService ?? throw new ArgumentException("navigationService");
            _downloadReportService = downloadReportService;
            _imageFileManager = imageFileManager;
            PDFFormatTappedCommand = new DelegateCommand(async () => { await PDFFormatTappedCommandHandler(); });
            CSVFormatTappedCommand = new DelegateCommand(async () => { await CSVFormatTappedCommandHandler(); });
            XLSXFormatTappedCommand = new DelegateCommand(async () => { await XLSXFormatTappedCommandHandler(); });
            CompletedTappedCommand = new DelegateCommand(async () => { await CompletedTappedCommandHandler(); });
            PartiallyCompletedTappedCommand = new DelegateCommand(async () => { await PartiallyCompletedTappedCommandHandler(); });
            NotCompletedTappedCommand = new DelegateCommand(async () => { await NotCompletedTappedTappedCommandHandler(); });
            RequiredYesTappedCommand = new DelegateCommand(async () => { await RequiredYesTappedCommandHandler(); });
            RequiredNoTappedCommand = new DelegateCommand(async () => { await RequiredNoTappedCommandHandler(); });
            SelectAreasTappedCommand = new DelegateCommand(async () => { await SelectAreasTappedCommandHandler(); });
            SelectChecklistsTappedCommand = new DelegateCommand(async () => { await SelectChecklistsTappedCommandHandler(); });
            ClearReportParametersCommand = new DelegateCommand(async () => { await ClearReportParametersCommandHandler(); });
            IsDownloadReportEnabled = false;
            DownloadButtonState = DownloadReportButtonStates.Disabled;
            XLSXFormat = true;
        }

        


        /// <summary>
        /// Builds the metadata URL by putting the store identifier, both dates as invariant
        /// yyyy-MM-dd, and the API culture code into the configured template. The culture code
        /// falls back to en-US when the mapper returns null. The dates are parsed with the current
        /// culture. The area options are replaced at once, while the checklists are only cached;
        /// their options are built later from the chosen areas.
        /// </summary>
        private async Task DownloadReportMetaData(string fromDate, string toDate)
        {
            try
            {
                string userPreferredLanguageCode = CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode) ?? "en-US";
                string FormattedFromDate = DateTime.Parse(fromDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                string FormattedToDate = DateTime.Parse(toDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                StringBuilder ChecklistAreaMetadataURL = new StringBuilder(AppConfig.ServiceConfig.DownloadChecklistAreaMetadataURL.Replace(
                    "replaceServiceLocationId", Settings.AssignedStoreIdentifier)
                    .Replace("replaceFromDate", FormattedFromDate)
                    .Replace("replaceToDate", FormattedToDate)
                    .Replace("replaceLanguageCode", userPreferredLanguageCode));
                ChecklistAreaMetadata ChecklistAreaMetadata = await _downloadReportService.DownloadAreaChecklistMetadataAsync(ChecklistAreaMetadataURL.ToString());
                // On a null response nothing changes, including the cache keys, so the next tap
                // tries again.
                if (ChecklistAreaMetadata != null)
                {
                    // A null list inside the response throws here, and the catch below only logs
                    // it.
                    if (ChecklistAreaMetadata.ChecklistAreaNames.Count > 0)
                    {
                        _ChecklistAreaNames = ChecklistAreaMetadata.ChecklistAreaNames;
                        AreaNames.MultiSelectInputListItems = new ObservableCollection<MultiSelectListItem>(DataMapping(ChecklistAreaMetadata.ChecklistAreaNames));
                    }
                    else
                    {
                        _ChecklistAreaNames = new List<ChecklistAreaName>();
                        AreaNames.MultiSelectInputListItems = new ObservableCollection<MultiSelectListItem>();
                    }
                    if(ChecklistAreaMetadata.ChecklistNames.Count > 0)
                    {
                        _ChecklistNames = ChecklistAreaMetadata.ChecklistNames;
                    }
                    else
                    {
                        _ChecklistNames = new List<ChecklistName>();
                    }
                    // Record the range only after a response arrives, so a failed load is not
                    // mistaken for a cached one.
                    _lastReportFromDate = ReportFromDate;
                    _lastReportToDate = ReportToDate;
                    
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller still opens the selector with
                // whatever options are currently held.
                ex.Log(typeof(DownloadChecklistReportViewModel).ToString(), nameof(DownloadReportMetaData));
            }
        }



        /// <summary>
        /// Shows the busy indicator while it works and clears it on both exits. It fetches only
        /// when both dates are set, differ from the last loaded range, and To is not earlier than
        /// From. If either date cannot be parsed, DateTime.Parse throws and the catch logs it.
        /// </summary>
        private async Task FetchAreaAndChecklistDetails()
        {
            IsActivityInProgress = true;
            try
            {
                if (!string.IsNullOrEmpty(ReportFromDate) && !string.IsNullOrEmpty(ReportToDate))
                {
                    if (!string.IsNullOrEmpty(_lastReportFromDate) && !string.IsNullOrEmpty(_lastReportToDate) &&
                        _lastReportFromDate.Equals(ReportFromDate) && _lastReportToDate.Equals(ReportToDate))
                    {
                        IsActivityInProgress = false;
                        return;
                    }
                    DateTime reportFromDateToValidate = DateTime.Parse(ReportFromDate);
                    DateTime reportToDateToValidate = DateTime.Parse(ReportToDate);
                    if(reportToDateToValidate >= reportFromDateToValidate)
                    { 
                        await DownloadReportMetaData(ReportFromDate, ReportToDate);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(typeof(DownloadChecklistReportViewModel).ToString(), nameof(FetchAreaAndChecklistDetails), "Check the selected From and To dates.");
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Puts both selectors back to their empty state, restores the placeholder texts, forgets
        /// the loaded range and disables the download. It runs on every date change and on Clear.
        /// </summary>
        private void ClearAreaAndChecklistNames()
        {
            AreaNames.MultiSelectInputListItems.Clear();
            AreaNames.SelectedNames.Clear();
            AreaNames.ConcatenatedNames = string.Empty;
            SelectedAreaNames = AppConfig.Translate.GetValue("REPORT_NO_AREAS_SELECTED");
            ChecklistNames.MultiSelectInputListItems.Clear();
            ChecklistNames.SelectedNames.Clear();
            ChecklistNames.ConcatenatedNames = string.Empty;
            SelectedChecklistNames = AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED");
            _lastReportFromDate= _lastReportToDate = string.Empty;
            DownloadButtonState = DownloadReportButtonStates.Disabled;
            IsDownloadReportEnabled = false;
        }

        /// <summary>
        /// Rebuilds the checklist options from the areas just chosen, which discards any earlier
        /// checklist selection. Options are de-duplicated by display name, so a name shared by
        /// several areas appears once and carries the ListId of the first area that listed it.
        /// </summary>
        private void SetChecklistNames(List<MultiSelectListItem> checklistAreaNames)
        {   
            ChecklistNames.MultiSelectInputListItems.Clear();
            ChecklistNames.SelectedNames.Clear();
            ChecklistNames.ConcatenatedNames = string.Empty;
            SelectedChecklistNames = AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED");
            foreach (MultiSelectListItem areaNme in checklistAreaNames)
            {
                foreach (var checklistName in _ChecklistNames.Where(a => a.AreaTextId == areaNme.Id))
                {
                    // If the same checklist name is already in the collection, avoid storing it again.
                    if(ChecklistNames.MultiSelectInputListItems.Where(a=>a.DisplayItemName == checklistName.ListName).Count() <= 0)
                    { 
                        ChecklistNames.MultiSelectInputListItems.Add(new MultiSelectListItem()
                        {
                            DisplayItemName = checklistName.ListName,
                            Id = checklistName.ListId,
                            IsSelected = false
                        });
                    }
                }
            }
            if (ChecklistNames.MultiSelectInputListItems.Count == 0)
            {
                SelectedChecklistNames = AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED");
            }

        } 

        /// <summary>
        /// Turns checklist records into selector items, using ListName for the label and ListId as
        /// the id.
        /// </summary>
        private List<MultiSelectListItem> DataMapping(List<ChecklistName> checklistNames)
        {
            List<MultiSelectListItem> multiSelectListItems = new List<MultiSelectListItem>();
            foreach (ChecklistName checklistName in checklistNames)
            {
                multiSelectListItems.Add(new MultiSelectListItem()
                {
                    DisplayItemName = checklistName.ListName,
                    Id = checklistName.ListId
                });
            }
            return multiSelectListItems;
        }
        /// <summary>
        /// Turns area records into selector items, using the area's text id as the item id;
        /// SetChecklistNames matches on that id.
        /// </summary>
        private List<MultiSelectListItem> DataMapping(List<ChecklistAreaName> checklistAreaNames)
        {
            List<MultiSelectListItem> multiSelectListItems = new List<MultiSelectListItem>();
            foreach (ChecklistAreaName checklistAreaName in checklistAreaNames)
            {
                multiSelectListItems.Add(new MultiSelectListItem()
                {
                    DisplayItemName = checklistAreaName.AreaName,
                    Id = checklistAreaName.AreaTextId
                });
            }
            return multiSelectListItems;
        }

        /// <summary>
        /// The reverse of the area mapping: turns selector items back into area records.
        /// </summary>
        private List<ChecklistAreaName> DataMapping(List<MultiSelectListItem> multiSelectListItems)
        {
            List<ChecklistAreaName> checklistAreaNames = new List<ChecklistAreaName>();
            foreach (MultiSelectListItem multiSelectListItem in multiSelectListItems)
            {
                checklistAreaNames.Add(new ChecklistAreaName()
                {
                    AreaName = multiSelectListItem.DisplayItemName,
                    AreaTextId = multiSelectListItem.Id
                });
            }
            return checklistAreaNames;
        }

        /// <summary>
        /// Restores the default picker limits, XLSX format and all filters off, then empties both
        /// dates. Emptying the dates also clears the selections through their setters.
        /// </summary>
        private async Task ClearReportParametersCommandHandler()
        {
            SetDateRange();
            XLSXFormat = true;
            PDFFormat = CSVFormat = RequiredYes = RequiredNo = Completed = NotCompleted = PartiallyCompleted = false;
            IsDownloadReportEnabled = false;
            ReportFromDate = ReportToDate = string.Empty;
            ClearAreaAndChecklistNames();
        }

        /// <summary>
        /// Each status and required toggle flips its flag and re-runs validation, which also
        /// updates the button state.
        /// </summary>
        private async Task RequiredNoTappedCommandHandler()
        {
            RequiredNo = !RequiredNo;
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task RequiredYesTappedCommandHandler()
        {
            RequiredYes = !RequiredYes;
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task NotCompletedTappedTappedCommandHandler()
        {
            NotCompleted = !NotCompleted;
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task PartiallyCompletedTappedCommandHandler()
        {
            PartiallyCompleted = !PartiallyCompleted;
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task CompletedTappedCommandHandler()
        {
            Completed = !Completed;
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        /// <summary>
        /// Format taps work like radio buttons. Tapping the format already chosen changes nothing;
        /// otherwise it becomes the only true flag.
        /// </summary>
        private async Task CSVFormatTappedCommandHandler()
        {
            if (!CSVFormat)
            {
                CSVFormat = !CSVFormat;
                PDFFormat = XLSXFormat = !CSVFormat;
            }
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task XLSXFormatTappedCommandHandler()
        {
            if (!XLSXFormat)
            {
                XLSXFormat = !XLSXFormat;
                CSVFormat = PDFFormat = !XLSXFormat;
            }
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        private async Task PDFFormatTappedCommandHandler()
        {
            if (!PDFFormat)
            {
                PDFFormat = !PDFFormat;
                CSVFormat = XLSXFormat = !PDFFormat;
            }
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }

        /// <summary>
        /// Builds the report parameters from the current choices. When the config flag is "1",
        /// dates are re-parsed and sent as invariant MM/dd/yyyy; otherwise the picker strings are
        /// sent as they are. The language code here is the raw selected code, not the mapped
        /// culture code.
        /// </summary>
        private void SetInputParameters()
        {
            string FormattedFromDate, FormattedToDate;
            if(AppConfig.ServiceConfig.ShouldUseDefaultDateFormatForReportDownload == "1")
            {
                FormattedFromDate = DateTime.Parse(ReportFromDate).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                FormattedToDate = DateTime.Parse(ReportToDate).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                FormattedFromDate = ReportFromDate;
                FormattedToDate = ReportToDate;
            }
            ReportParameterValues.Clear();
            ReportParameterValues.Add(new ParameterValue()
            {
                Name = "ServiceLocationID",
                Value = Settings.AssignedStoreIdentifier
            });
            ReportParameterValues.Add(new ParameterValue()
            {
                Name = "StartDate",
                Value = FormattedFromDate
            });
            ReportParameterValues.Add(new ParameterValue()
            {
                Name = "EndDate",
                Value = FormattedToDate
            });
            ReportParameterValues.Add(new ParameterValue()
            {
                Name = "LanguageCode",
                Value = AppConfig.SelectedLanguageCode
            });
            // For each chosen area, a Department entry is followed by the ids of every chosen
            // checklist name found under that area. A chosen name with no checklist under an area
            // adds nothing for that area.
            foreach (MultiSelectListItem area in AreaNames.SelectedNames)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "Department",
                    Value = area.Id.ToString()
                });
                foreach (MultiSelectListItem list in ChecklistNames.SelectedNames)
                {
                    IEnumerable<ChecklistName> checklistsQuery = _ChecklistNames.Where(a => a.AreaTextId == area.Id && a.ListName == list.DisplayItemName);
                    if(checklistsQuery.Count() > 0)
                    {
                        foreach (ChecklistName checklistName in checklistsQuery)
                        {
                            ReportParameterValues.Add(new ParameterValue()
                            {
                                Name = "ChecklistName",
                                Value = checklistName.ListId.ToString()
                            });
                        }
                    }
                }
            }
            // Each status or required flag that is on adds its own entry, so several Status or
            // IsQuestionRequired entries can be sent together.
            if (Completed)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "Status",
                    Value = "Completed"
                });
            }
            if (PartiallyCompleted)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "Status",
                    Value = "PartiallyCompleted"
                });
            }
            if (NotCompleted)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "Status",
                    Value = "NotCompleted"
                });
            }
            if (RequiredYes)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "IsQuestionRequired",
                    Value = "Yes"
                });
            }
            if (RequiredNo)
            {
                ReportParameterValues.Add(new ParameterValue()
                {
                    Name = "IsQuestionRequired",
                    Value = "No"
                });
            }
        }


        /// <summary>
        /// Switches the button to its downloading text and the InProgress state, then builds the
        /// parameters. The URL template is filled with the corporate account id, the format and the
        /// mapped culture code. The service reports success as a bool, which picks the success or
        /// failure toast; an exception gives the failure toast and a log entry.
        /// </summary>
        private async Task DownloadChecklistDetailsReportHandler()
        {
            try
            {
                this.DownloadButtonText = AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_DOWNLOADING_TEXT");
                this.IsDownloadReportEnabled = false;
                this.DownloadButtonState = DownloadReportButtonStates.InProgress;
                SetInputParameters();
                string userPreferredLanguageCode = CultureCodeMapper.GetAPIResourceCultureCode(AppConfig.SelectedLanguageCode);
                StringBuilder ChecklistReportURL = new StringBuilder(AppConfig.ServiceConfig.DownloadPaginatedChecklistReportURL.Replace(
                     "replaceCorporateAccountId", Settings.AssignedCorporateAccountId)
                     .Replace("replaceExportReportFormat", GetReportFormat())
                     .Replace(
                     "replaceLanguageCode", userPreferredLanguageCode));
                bool success = await _downloadReportService.DownloadSaveChecklistReportAsync(ChecklistReportURL.ToString(), ReportParameterValues, GetReportFormat());
                if (success)
                {
                    Utility.APPDLOGSendEvent("Item Selected -", "Download Checklist Report Screen - Download Report - Success");                    
                    await DisplayToastMessage(AppConfig.Translate.GetValue("REPORT_DOWNLOAD_SUCCESSFUL_MESSAGE"), "correct.png");
                }
                else
                {
                    Utility.APPDLOGSendEvent("Item Selected -", "Download Checklist Report Screen - Download Report - Failed");
                    await DisplayToastMessage(AppConfig.Translate.GetValue("REPORT_DOWNLOAD_FAILED_MESSAGE"), "wrong.png");
                }
                this.DownloadButtonText = AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_DOWNLOAD_TEXT");
            }
            catch(Exception ex)
            {
                Utility.APPDLOGSendEvent("Item Selected -", "Download Checklist Report Screen - Download Report - Failed");
                await DisplayToastMessage(AppConfig.Translate.GetValue("REPORT_DOWNLOAD_FAILED_MESSAGE"), "wrong.png");
                ex.Log(nameof(DownloadChecklistReportViewModel), nameof(DownloadChecklistDetailsReportHandler), "Error while downloading paginated report");
            }
            // The button ends up Disabled and IsDownloadReportEnabled stays false after every
            // attempt. Another toggle or a return from the selector re-validates and enables it
            // again.
            this.DownloadButtonState = DownloadReportButtonStates.Disabled;
        }

        /// <summary>
        /// Waits for the metadata load before navigating, so the selector gets options for the
        /// current range. "AreaName" tells OnNavigatedTo which collection the returned selection
        /// belongs to.
        /// </summary>
        private async Task SelectAreasTappedCommandHandler()
        {
            await FetchAreaAndChecklistDetails();
            var navigationParams = new NavigationParameters();
            navigationParams.Add("ReportParameterName", "AreaName");
            navigationParams.Add("ReportParameter", this.AreaNames);
            await this.NavigationService.NavigateAsync("ReportDetailsSelectorPage", navigationParams, useModalNavigation: false);
        }

        /// <summary>
        /// No fetch happens here. The checklist options exist only after areas have been chosen, so
        /// the list is empty until then.
        /// </summary>
        private async Task SelectChecklistsTappedCommandHandler()
        {
            var navigationParams = new NavigationParameters();
            navigationParams.Add("ReportParameterName", "ChecklistName");
            navigationParams.Add("ReportParameter", this.ChecklistNames);
            await this.NavigationService.NavigateAsync("ReportDetailsSelectorPage", navigationParams, useModalNavigation: false);
        }

        /// <summary>
        /// Falls back to XLSX when neither PDF nor CSV is set.
        /// </summary>
        private string GetReportFormat()
        {
            if (PDFFormat)
            {
                return "PDF";
            }
            if (CSVFormat)
            {
                return "CSV";
            }
            return "XLSX";
        }

        /// <summary>
        /// Handles results from the selector page when both keys are present. Any
        /// ReportParameterName other than "AreaName" is treated as a checklist result. An area
        /// result also rebuilds the checklist options, which drops the checklist selection.
        /// Validation runs on every arrival, including the first.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters != null && parameters.Count > 0)
            {
                if (parameters.ContainsKey("ReportParameterName") && parameters.ContainsKey("SelectedParameters"))
                {
                    MultiSelectListItems selectorResults = parameters["SelectedParameters"] as MultiSelectListItems;
                    if(parameters["ReportParameterName"].Equals("AreaName"))
                    {
                        this.AreaNames.SelectedNames = selectorResults.SelectedNames;
                        this.AreaNames.ConcatenatedNames = this.SelectedAreaNames = selectorResults.ConcatenatedNames;
                        SetChecklistNames(selectorResults.SelectedNames);
                        if(string.IsNullOrEmpty(this.AreaNames.ConcatenatedNames))
                        {
                            this.SelectedAreaNames = AppConfig.Translate.GetValue("REPORT_NO_AREAS_SELECTED");
                        }
                    }
                    else
                    {                        
                        this.ChecklistNames.SelectedNames = selectorResults.SelectedNames;
                        this.ChecklistNames.ConcatenatedNames = this.SelectedChecklistNames = selectorResults.ConcatenatedNames;
                        if (string.IsNullOrEmpty(this.ChecklistNames.ConcatenatedNames))
                        {
                            this.SelectedChecklistNames = AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED");
                        }
                    }
                }
            }
            IsDownloadReportEnabled = ValidateDownloadParameters();
        }


        /// <summary>
        /// Enabled only with at least one status, at least one Required flag, both dates non-empty,
        /// and area and checklist texts that are neither empty nor the placeholder. The date order
        /// is not checked here. As a side effect it sets DownloadButtonState to match.
        /// </summary>
        internal bool ValidateDownloadParameters()
        {
            bool isDownloadReportEnabled = false;
            isDownloadReportEnabled = ((PartiallyCompleted || Completed || NotCompleted) && 
                (RequiredNo || RequiredYes) && 
                (ReportFromDate.Length > 0) && 
                (ReportToDate.Length > 0) && 
                (SelectedAreaNames.Length > 0) && !(SelectedAreaNames.Equals(AppConfig.Translate.GetValue("REPORT_NO_AREAS_SELECTED"))) && 
                (SelectedChecklistNames.Length > 0) && !(SelectedChecklistNames.Equals(AppConfig.Translate.GetValue("REPORT_NO_CHECKLISTS_SELECTED")))
                );
            DownloadButtonState = isDownloadReportEnabled ? DownloadReportButtonStates.Enabled : DownloadReportButtonStates.Disabled;
            return isDownloadReportEnabled;
        }

        /// <summary>
        /// Resets the picker limits. From runs from six months ago to seven days ago; To runs from
        /// six months ago to today. With a From date set, To runs from that date to the earlier of
        /// From plus 30 days or today. Example: From 100 days ago gives a To window of 100 to 70
        /// days ago. From 20 days ago gives a window from 20 days ago to today.
        /// </summary>
        public void SetDateRange()
        {
            AllowedMaximumFromDate = DateTime.Now.AddDays(-7).Date;
            AllowedMaximumToDate = DateTime.Now.Date;
            AllowedMinimumFromDate = DateTime.Now.AddMonths(-6).Date;
            AllowedMinimumToDate = DateTime.Now.AddMonths(-6).Date;
            if (ReportFromDate != null && !string.IsNullOrEmpty(ReportFromDate))
            {
                AllowedMinimumToDate = DateTime.Parse(ReportFromDate).Date;
                AllowedMaximumToDate = (DateTime.Now.Date > AllowedMinimumToDate.AddDays(30).Date) ? AllowedMinimumToDate.AddDays(30).Date : DateTime.Now.Date;
            }
        }
    }
}
