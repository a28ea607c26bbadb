/*
 * View model for an oil-quality screen that collects a total-polar-materials (TPM) reading and an
 * oil temperature for one checklist question, either typed in or streamed from a Bluetooth LE
 * tester, and stores them as a question response. Navigation supplies the question and the owning
 * checklist view model; OnNavigatedTo subscribes to the Bluetooth service's four events and starts
 * StartNewQuestion in the background, which loads the compliance bars from the response options
 * and scans when the selected device is not the TMD one. Connection events mark the connected
 * device as supported or not, and data events parse "TPM/temperature" strings into the decimal
 * properties, whose setters keep the display text and the save and reset flags in step.
 * SaveTPMValue builds a QuestionResponse, either hands it to corrective action or adds it to the
 * question, saves through the checklist view model and navigates back, and its finally block
 * detaches the Bluetooth events, as OnNavigatedFrom also does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using AlviRel.Agent;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Common;
using RalmeMex.Models;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using Prism.Commands;
using Prism.Navigation;
using RalmeMex.Common.Core;
using static RalmeMex.Common.AppConfig;
using System.Runtime.CompilerServices;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Holds the screen state for one TPM question at a time; the Bluetooth subscription flag, the
    /// scan and connect flags and the value flags are shared by the UI setters and by the Bluetooth
    /// event handlers, which can run off the main thread.
    /// </summary>
    public class OilMonitoringViewModel : BaseViewModel, IOilMonitoringViewModel
    {
        #region Private fields

        private readonly ILoggingService LoggingService;
        private readonly IBluetoothLeService _bluetoothLeService;
        private readonly IDeviceConfigurationsManagerHelper _configurationsManagerHelper;
        private IChecklistViewModel _checklistViewModel;
        private bool _isToastMessageShown;
        /// <summary>
        /// Static, so the "TMD device selected" result from the last OnNavigatedTo is shared by
        /// every instance of this view model; RescanBluetoothCommandHandler and StartNewQuestion
        /// skip scanning while it is true.
        /// </summary>
        private static bool IsTMDDeviceSet;
        private ChecklistQuestion _selectedChecklistQuestion;
        private bool _isQuestionCompliant;
        private ComplianceEnum _questionCompliance;
        private bool _isHelpLinkVisible;

        private bool _isTPMSaveEnabled;
        private string _enterTPMPlaceholderText;
        private string _enterTemperaturePlaceholderText;
        /// <summary>
        /// Set only by SaveTPMValue on the corrective-action path; once true it stops the later
        /// non-corrective save from replacing QuestionResponses with a fresh list.
        /// </summary>
        private bool _isCorrectiveActionResponse;
        private bool _isBluetoothScanEnabled;
        private bool _isScanningForDevice;
        private bool _isConnectingToDevice;
        private string _scanningText;
        private bool _isSubscribed;
        private string _connectingText;
        private string _notThisDevice;
        private string _clickHereText;
        private string _connectedDevice;
        private bool _isBluetoothTempReaderVisible;
        private bool _textFocused;
        /// <summary>
        /// Lower end of the gauge, fixed at 0, which matches the lower clamp applied to typed TPM
        /// values in TextFocused.
        /// </summary>
        private decimal _gaugeLowValue = 0;
        private decimal? _complianceLowValue;
        private decimal? _complianceHighValue;
        private decimal? _preferredLowValue;
        private decimal? _preferredHighValue;

        private bool _isBluetoothConnected;
        private bool _isBluetoothValue;
        private bool _isSupportedOilDevice;
        private bool _IsManualValue = false;
        private bool _tpmValueSet;
        private bool _resetOilEnabled;
        private string _tpmQuestionTitle;
        private string _tpmStringValue;
        private decimal? _tpmDecimalValue;
        private bool _temperatureValueSet;
        private string _temperatureStringValue;
        private decimal? _temperatureDecimalValue;
        private string _degreeUnit;

        /// <summary>
        /// DateTime.MinValue means no automatic save has happened yet in this visit; OnNavigatedTo
        /// resets it and HandleTPMDataUpdated stamps it before its one automatic save.
        /// </summary>
        private DateTime lastTempSaved = DateTime.MinValue;

        /// <summary>
        /// Each command wraps an async handler in a lambda, so the command itself returns at the
        /// first await; every handler catches and logs its own exceptions.
        /// </summary>
        public DelegateCommand ResetOilCommand { get; private set; }
        public DelegateCommand RescanBluetoothCommand { get; private set; }
        public DelegateCommand SaveTPMCommand { get; private set; }
        public DelegateCommand QuestionHelpCommand { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the injected services, sets the two localized placeholders and builds the
        /// commands; Bluetooth work and question loading start in OnNavigatedTo, not here.
        /// </summary>
        public OilMonitoringViewModel(INavigationServiceExtension navigationService,
                                        IBluetoothLeService bluetoothLeService,
                                        ILoggingService loggingService,
                                        IDeviceConfigurationsManagerHelper configurationsManagerHelper)
        {
            NavigationService = navigationService;
            LoggingService = loggingService;
            _bluetoothLeService = bluetoothLeService;
            _configurationsManagerHelper = configurationsManagerHelper;
            EnterTPMPlaceholderText = AppConfig.Translate.GetValue("ENTER_TOTAL_POLAR_MATERIALS");
            EnterTemperaturePlaceholderText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
            IsTPMSaveEnabled = false;

            RescanBluetoothCommand = new DelegateCommand(async () =>
            {
                await RescanBluetoothCommandHandler();
            });

            SaveTPMCommand = new DelegateCommand(async () =>
            {
                await SaveTPMValue();
            });
            ResetOilCommand = new DelegateCommand(async () =>
            {
                await ResetOilCommandHandler();
            });
            QuestionHelpCommand = new DelegateCommand(() => QuestionHelpCommandHandler());
        }

        #endregion

        #region Public properties

        public ChecklistQuestion SelectedChecklistQuestion
        {
            get { return _selectedChecklistQuestion; }
            set
            {
                _selectedChecklistQuestion = value;
                RaisePropertyChanged("SelectedChecklistQuestion");
            }
        }

        public bool IsQuestionCompliant
        {
            get { return _isQuestionCompliant; }
            set
            {
                _isQuestionCompliant = value;
                RaisePropertyChanged(nameof(IsQuestionCompliant));
            }
        }

        public ComplianceEnum QuestionCompliance
        {
            get { return _questionCompliance; }
            set
            {
                _questionCompliance = value;
                RaisePropertyChanged(nameof(QuestionCompliance));
            }
        }

        public bool IsHelpLinkVisible
        {
            get
            {
                return _isHelpLinkVisible;
            }
            set
            {
                _isHelpLinkVisible = value;
                RaisePropertyChanged(nameof(IsHelpLinkVisible));
            }
        }

        public bool IsTPMSaveEnabled
        {
            get { return _isTPMSaveEnabled; }
            set
            {
                _isTPMSaveEnabled = value;
                RaisePropertyChanged(nameof(IsTPMSaveEnabled));
            }
        }

        public string EnterTPMPlaceholderText
        {
            get { return _enterTPMPlaceholderText; }
            set
            {
                _enterTPMPlaceholderText = value;
                RaisePropertyChanged(nameof(EnterTPMPlaceholderText));
            }
        }

        public string EnterTemperaturePlaceholderText
        {
            get { return _enterTemperaturePlaceholderText; }
            set
            {
                _enterTemperaturePlaceholderText = value;
                RaisePropertyChanged(nameof(EnterTemperaturePlaceholderText));
            }
        }

        public bool IsCorrectiveActionResponse
        {
            get { return _isCorrectiveActionResponse; }
            set
            {
                _isCorrectiveActionResponse = value;
                RaisePropertyChanged(nameof(IsCorrectiveActionResponse));
            }
        }

        public bool IsBluetoothScanEnabled
        {
            get { return _isBluetoothScanEnabled; }
            set
            {
                _isBluetoothScanEnabled = value;
                RaisePropertyChanged(nameof(IsBluetoothScanEnabled));
            }
        }

        public bool IsScanningForDevice
        {
            get { return _isScanningForDevice; }
            set
            {
                _isScanningForDevice = value;
                RaisePropertyChanged(nameof(IsScanningForDevice));
            }
        }

        public bool IsConnectingToDevice
        {
            get { return _isConnectingToDevice; }
            set
            {
                _isConnectingToDevice = value;
                RaisePropertyChanged(nameof(IsConnectingToDevice));
            }
        }

        public string ScanningText
        {
            get { return _scanningText; }
            set
            {
                _scanningText = value;
                RaisePropertyChanged(nameof(ScanningText));
            }
        }

        public bool IsSubscribed
        {
            get { return _isSubscribed; }
            set
            {
                _isSubscribed = value;
                RaisePropertyChanged(nameof(IsSubscribed));
            }
        }

        public string ConnectingText
        {
            get { return _connectingText; }
            set
            {
                _connectingText = value;
                RaisePropertyChanged(nameof(ConnectingText));
            }
        }

        public string NotThisDevice
        {
            get { return _notThisDevice; }
            private set
            {
                _notThisDevice = value;
                RaisePropertyChanged(nameof(NotThisDevice));
            }
        }

        public string ClickHereText
        {
            get { return _clickHereText; }
            set
            {
                _clickHereText = value;
                RaisePropertyChanged(nameof(ClickHereText));
            }
        }

        public string ConnectedDeviceName
        {
            get { return _connectedDevice; }
            set
            {
                _connectedDevice = value;
                RaisePropertyChanged(nameof(ConnectedDeviceName));
            }
        }

        public bool IsBluetoothTempReaderVisible
        {
            get { return _isBluetoothConnected;}
            set
            {
                _isBluetoothTempReaderVisible = value;
                RaisePropertyChanged(nameof(IsBluetoothTempReaderVisible));
            }
        }

        /// <summary>
        /// Runs when the entry focus changes; it turns the typed TPM and temperature text into
        /// decimals, so a manual reading only takes effect after this setter runs.
        /// </summary>
        public bool TextFocused
        {
            get { return _textFocused; }
            set
            {
                // Upper bound for a typed TPM value, matching GaugeHighValue.
                int maxTPM = 50;
                try
                {
                    _textFocused = value;
                    //Handling TPM unfocused ENTER_TOTAL_POLAR_MATERIALS
                    if (!string.IsNullOrEmpty(TPMStringValue))
                    {
                        // A failed parse leaves Value at 0, so text that is not a number becomes a
                        // TPM of 0 rather than staying unset.
                        decimal.TryParse(TPMStringValue, NumberStyles.Any, CultureInfo.CurrentCulture, out var Value);
                        TPMDecimalValue = Value;
                        // Clamps into 0..50, for example "55" becomes 50 and "-3" becomes 0; each
                        // assignment goes through the TPMDecimalValue setter, which rewrites
                        // TPMStringValue with the clamped number.
                        if (TPMDecimalValue.Value < 0)
                        {
                            TPMDecimalValue = 0;
                        }
                        else if (TPMDecimalValue.Value > maxTPM)
                        {
                            TPMDecimalValue = maxTPM;
                        }
                        TPMValueSet = true;
                        EnterTPMPlaceholderText = string.Empty; // Intentional to not show placeholder text
                        EnterTemperaturePlaceholderText = string.Empty;  // Intentional to not show placeholder text
                        RaisePropertyChanged(nameof(IsTPMSaveEnabled));
                    }

                    //Handling Temperature unfocused ENTER_TOTAL_POLAR_MATERIALS
                    if (!string.IsNullOrEmpty(TemperatureStringValue))
                    {
                        decimal.TryParse(TemperatureStringValue, NumberStyles.Any, CultureInfo.CurrentCulture, out var Value);
                        TemperatureDecimalValue = Value;
                        TemperatureValueSet = true;
                        EnterTemperaturePlaceholderText = string.Empty;  // Intentional to not show placeholder text
                        RaisePropertyChanged(nameof(IsTPMSaveEnabled));
                    }

                    // Reset stays enabled while either reading is present, for example a typed
                    // temperature with no TPM still enables it.
                    ResetOilEnabled = TPMValueSet || TemperatureValueSet;

                    // Both placeholders are restored at the end of every focus change, whichever
                    // branches above ran.
                    EnterTPMPlaceholderText = AppConfig.Translate.GetValue("ENTER_TOTAL_POLAR_MATERIALS");
                    EnterTemperaturePlaceholderText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
                    RaisePropertyChanged(nameof(TextFocused));
                }
                catch(Exception ex)
                {
                    ex.Log(nameof(OilMonitoringViewModel), nameof(TextFocused));
                }

            }
        }

        /// <summary>
        /// Gauge bounds are 0 to 50; the compliance and preferred bands set by SetBarValues are
        /// drawn inside them.
        /// </summary>
        public decimal GaugeLowValue => _gaugeLowValue;

        public decimal GaugeHighValue { get; } = 50;

        public decimal? ComplianceLowValue
        {
            get { return _complianceLowValue; }
            set
            {
                _complianceLowValue = value;
                RaisePropertyChanged(nameof(ComplianceLowValue));
            }
        }

        public decimal? ComplianceHighValue
        {
            get { return _complianceHighValue; }
            set
            {
                _complianceHighValue = value;
                RaisePropertyChanged(nameof(ComplianceHighValue));
            }
        }

        public decimal? PreferredLowValue
        {
            get { return _preferredLowValue; }
            set
            {
                _preferredLowValue = value;
                RaisePropertyChanged(nameof(PreferredLowValue));
            }
        }

        public decimal? PreferredHighValue
        {
            get { return _preferredHighValue; }
            set
            {
                _preferredHighValue = value;
                RaisePropertyChanged(nameof(PreferredHighValue));
            }
        }

        public bool IsBluetoothConnected
        {
            get { return _isBluetoothConnected; }
            set
            {
                _isBluetoothConnected = value;
                RaisePropertyChanged(nameof(IsBluetoothConnected));
            }
        }

        public bool IsBluetoothValue
        {
            get { return _isBluetoothValue; }
            set
            {
                _isBluetoothValue = value;
                RaisePropertyChanged(nameof(IsBluetoothValue));
            }
        }

        public bool IsSupportedOilDevice
        {
            get { return _isSupportedOilDevice; }
            set
            {
                _isSupportedOilDevice = value;
                RaisePropertyChanged(nameof(IsSupportedOilDevice));
            }
        }

        /// <summary>
        /// Also raises IsTPMSaveEnabled so bindings that depend on the manual or Bluetooth mode
        /// re-read the save state.
        /// </summary>
        public bool IsManualValue
        {
            get { return _IsManualValue; }
            set
            {
                _IsManualValue = value;
                RaisePropertyChanged(nameof(IsManualValue));
                RaisePropertyChanged(nameof(IsTPMSaveEnabled));
            }
        }

        public bool TPMValueSet
        {
            get
            {
                return _tpmValueSet;
            }
            set
            {
                _tpmValueSet = value;
                RaisePropertyChanged(nameof(TPMValueSet));
            }
        }

        public bool ResetOilEnabled
        {
            get { return _resetOilEnabled; }
            set
            {
                _resetOilEnabled = value;
                RaisePropertyChanged(nameof(ResetOilEnabled));
            }
        }

        public string TPMQuestionTitle
        {
            get { return _tpmQuestionTitle; }
            set
            {
                _tpmQuestionTitle = value;
                RaisePropertyChanged(nameof(TPMQuestionTitle));
            }
        }

        public string TPMStringValue
        {
            get
            {
                return _tpmStringValue;
            }
            set
            {
                _tpmStringValue = value;
                RaisePropertyChanged(nameof(TPMStringValue));

            }
        }

        /// <summary>
        /// The decimal is the source of truth; the setter regenerates TPMStringValue from it in the
        /// current culture and sets the save, reset and value-set flags.
        /// </summary>
        public decimal? TPMDecimalValue

        {
            get
            {
                return _tpmDecimalValue;
            }
            set
            {
                _tpmDecimalValue = value;
                // Convert.ToString on a null decimal? gives an empty string, so clearing the
                // decimal also clears the text.
                TPMStringValue = Convert.ToString(_tpmDecimalValue, CultureInfo.CurrentCulture);
                // For example 12.5 gives "12.5" (or "12,5" under a comma culture) and turns on
                // TPMValueSet, ResetOilEnabled and IsTPMSaveEnabled; null takes one of the
                // branches below and turns save and the value-set flag off.
                if (TPMDecimalValue.HasValue && !string.IsNullOrEmpty(TPMStringValue))
                {
                    TPMValueSet = true;
                    ResetOilEnabled = true;
                    IsTPMSaveEnabled = true;
                }
                else if (!TPMDecimalValue.HasValue && string.IsNullOrEmpty(TPMStringValue))
                {
                    IsTPMSaveEnabled = false;
                    TPMValueSet = false;
                }
                else
                {
                    IsTPMSaveEnabled = false;
                    TPMValueSet = false;
                }

                RaisePropertyChanged(nameof(TPMDecimalValue));
            }
        }

        public bool TemperatureValueSet
        {
            get
            {
                return _temperatureValueSet;
            }
            set
            {
                _temperatureValueSet = value;
                RaisePropertyChanged(nameof(TemperatureValueSet));
            }
        }

        public string TemperatureStringValue
        {
            get
            {
                return _temperatureStringValue;
            }
            set
            {
                _temperatureStringValue = value;
                RaisePropertyChanged(nameof(TemperatureStringValue));
            }
        }

        /// <summary>
        /// Like TPMDecimalValue it rewrites the text from the number, but it only ever turns
        /// TemperatureValueSet and ResetOilEnabled on; clearing it does not turn them off, which
        /// callers such as ResetOilCommandHandler do themselves.
        /// </summary>
        public decimal? TemperatureDecimalValue

        {
            get
            {
                return _temperatureDecimalValue;
            }
            set
            {
                _temperatureDecimalValue = value;
                TemperatureStringValue = Convert.ToString(_temperatureDecimalValue, CultureInfo.CurrentCulture);
                if (TemperatureDecimalValue.HasValue && !string.IsNullOrEmpty(TemperatureStringValue))
                {
                    TemperatureValueSet = true;
                    ResetOilEnabled = true;
                }
                RaisePropertyChanged(nameof(TemperatureStringValue));
            }
        }

        /// <summary>
        /// Holds the localized degree symbol chosen by GetDegreeNotation from the user's
        /// temperature scale.
        /// </summary>
        public String DegreeUnit
        {
            get { return _degreeUnit; }
            set { SetProperty(ref _degreeUnit, value, nameof(DegreeUnit)); }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Retake handler: drops the Bluetooth connection first, then clears every reading, flag,
        /// status text and the compliance choice so the screen is back to manual entry.
        /// </summary>
        private async Task ResetOilCommandHandler()
        {
            Log(methodName: nameof(ResetOilCommandHandler));
            Utility.APPDLOGSendEvent("Item Selected -", "Oil Monitoring Screen - Retake Temperature");
            try
            {
                // DisconnectBluetooth already clears the TPM and the placeholders; the lines after
                // it also clear the temperature and the flags it leaves alone.
                await DisconnectBluetooth();
                TPMValueSet = false;
                ResetOilEnabled = false;
                TemperatureValueSet = false;
                IsSupportedOilDevice = false;
                TPMDecimalValue = null;
                TPMStringValue = string.Empty;
                TemperatureStringValue = string.Empty;
                TemperatureDecimalValue = null;
                ScanningText = string.Empty;
                ConnectingText = string.Empty;
                QuestionCompliance = ComplianceEnum.None;
                EnterTPMPlaceholderText = AppConfig.Translate.GetValue("ENTER_TOTAL_POLAR_MATERIALS");
                EnterTemperaturePlaceholderText = AppConfig.Translate.GetValue("Enter_Temperature_Text");

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(ResetOilCommandHandler));
            }
        }

        /// <summary>
        /// Opens the help dialog for the current question, passing the question under the
        /// "question" key; without a selected question it does nothing.
        /// </summary>
        private void QuestionHelpCommandHandler()
        {
            if (SelectedChecklistQuestion != null)
            {
                var navigationParameters = new NavigationParameters();
                navigationParameters.Add("question", SelectedChecklistQuestion);
                // The navigation task is not awaited, so the handler returns before the dialog
                // opens.
                NavigationService.NavigateAsync("QuestionHelpModalDialog", navigationParameters);
            }
        }

        /// <summary>
        /// Clears both readings, drops any live connection, and then starts a new scan unless the
        /// TMD device is the selected one.
        /// </summary>
        internal async Task RescanBluetoothCommandHandler()
        {
            Log(methodName: nameof(RescanBluetoothCommandHandler));
            Utility.APPDLOGSendEvent("Item Selected -", "Oil Monitoring Screen - Rescan");

            try
            {
                TPMDecimalValue = null;
                TPMStringValue = string.Empty;
                TemperatureDecimalValue = null;
                TemperatureStringValue = string.Empty;

                // The supported-device flag is cleared only when a connection existed, because
                // only then could it have been set.
                if (IsBluetoothConnected)
                {
                    await DisconnectBluetooth();
                    IsSupportedOilDevice = false;
                }

                // With the TMD device selected, scanning is not started from here.
                if (!IsTMDDeviceSet)
                {
                    await CheckForDevices();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(RescanBluetoothCommandHandler));
            }
        }

        /// <summary>
        /// Makes the given question current, fills the gauge bands from it and then asks the
        /// connected device, if any, for its latest reading; a null question is logged and ignored.
        /// </summary>
        public async Task OnLoadInitializations(ChecklistQuestion tpmQuestion)
        {
            if (tpmQuestion == null)
            {
                Log("OnLoadInitializations: tpmQuestion is null", methodName: nameof(OnLoadInitializations));
                return;
            }

            try
            {
                // SetBarValues raises SetupTPMRangeHandler once the question's ranges are filled in.
                SelectedChecklistQuestion = tpmQuestion;
                await SetBarValues();
                await GetBluetoothTPMValue();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitializations));
            }
        }

        /// <summary>
        /// Reads the band limits from the question's response options by position: with two options
        /// the first gives the compliance range, with three the first gives compliance and the
        /// second the preferred range; any other count leaves the bands as they were.
        /// </summary>
        private async Task SetBarValues()
        {
            try
            {
                // A null SelectedChecklistQuestion throws here; the catch logs it and the method
                // still goes on to raise the range event below.
                var options = SelectedChecklistQuestion.ResponseOptions;
                if (options != null)
                {
                    if (options.Count == 2)
                    {
                        PerfLogger.StartLog($"START.{nameof(SetBarValues)}", "Question response options === 2 ");
                        var compliantOption = options[0];
                        ComplianceHighValue = compliantOption.RangeHigh;
                        ComplianceLowValue = compliantOption.RangeLow;
                    }
                    else if (options.Count == 3)
                    {
                        // The third option is read but not used for a band; only the first two
                        // supply ranges.
                        var compliantOption = options[0];
                        var preferredOption = options[1];
                        var notCompliantOption = options[2];
                        ComplianceHighValue = compliantOption.RangeHigh;
                        ComplianceLowValue = compliantOption.RangeLow;
                        PreferredHighValue = preferredOption.RangeHigh;
                        PreferredLowValue = preferredOption.RangeLow;
                        PerfLogger.StartLog($"START.{nameof(SetBarValues)}", "Question response options === 3 ");
                    }
                    else
                    {
                        PerfLogger.StartLog($"START.{nameof(SetBarValues)}", "Question response options === 0 ");
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SetBarValues));
            }
            // Raised after the try block, so listeners get it even when reading the ranges failed;
            // the sender is the question and the event args are null.
            SetupTPMRangeHandler?.Invoke(SelectedChecklistQuestion, null);
            // OnLoadInitializations calls GetBluetoothTPMValue again right after this, so a
            // connected supported device gets two update requests on load.
            await GetBluetoothTPMValue();
        }

        /// <summary>
        /// async void override: leaving the page disconnects and detaches events before the base
        /// handler runs, but navigation does not wait for the disconnect to finish.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            await DisconnectBluetoothDevice();
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Disconnects a live device and detaches the event handlers; with no connection it only
        /// detaches them if they are attached.
        /// </summary>
        public async Task DisconnectBluetoothDevice()
        {
            Log($"BLE Connected -> {IsBluetoothConnected}", methodName: nameof(DisconnectBluetoothDevice));
            if (IsBluetoothConnected) // Disconnect BT if BT is connected
            {
                await DisconnectBluetooth();
                // Check bluetooth connection status for knowing whether device is disconnected or not
                _isBluetoothConnected = _bluetoothLeService.IsConnected;
                if (IsSubscribed)
                {
                    UnsubscribeEvents(); // Unsubscribed when navigatedfrom called after disconnect bt 
                }
            }
            else if (IsSubscribed)
            {
                UnsubscribeEvents();
            }
        }
        /// <summary>
        /// Entry point for the screen: resets per-visit state, makes sure device configuration is
        /// loaded, reads the question and checklist view model from the parameters, starts loading
        /// the question and attaches the Bluetooth handlers.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Allows one automatic save from HandleTPMDataUpdated per visit.
            lastTempSaved = DateTime.MinValue;

            Utility.APPDLOGSendEvent("Navigated To -", "Oil Monitoring Screen");

            _isToastMessageShown = false;

            // Re-initializes the device configuration when the custom temperature gauge settings
            // are missing, before anything reads them.
            if (_configurationsManagerHelper.Configuration.CustomTempGaugeSettings == null)
            {
                // For a very few devices it was seen getting issue to get PropertyBag values. 
                await DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);
            }

            IsActivityInProgress = true;
            DegreeUnit = GetDegreeNotation();
            // Both parameters are cast with as, so a missing or wrongly typed entry becomes null;
            // a null checklist view model keeps the one from an earlier visit.
            var tpmQuestion = parameters["tpmQuestion"] as ChecklistQuestion;
            var checklistViewModel = parameters["checklistViewModel"] as IChecklistViewModel;
            if (checklistViewModel != null)
            {
                _checklistViewModel = checklistViewModel;
            }
            if (tpmQuestion != null)
            {
                TPMQuestionTitle = tpmQuestion.Text;
                IsHelpLinkVisible = tpmQuestion.IsHelpTextAvailable;
                // SetFirstQuestion starts the load on a background task and returns at once, so
                // the lines below run while the question is still being loaded.
                SetFirstQuestion(tpmQuestion);
            }

            // Guards against attaching the same handlers twice when the page is visited again
            // without an unsubscribe in between.
            if (!_isSubscribed)
            {
                SubscribeToEvents();
            }
            // The device choice is compared with the translated "TMD" text, so the stored setting
            // has to match that translation exactly.
            if (Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD"))
            {
                IsTMDDeviceSet = true;
            }
            else
            {
                IsTMDDeviceSet = false;
            }

            IsActivityInProgress = false;
            base.OnNavigatingTo(parameters);
        }

        /// <summary>
        /// Saves the current readings as the question's response; it returns early when the
        /// checklist is no longer active, and the finally block still hides the reader and detaches
        /// the Bluetooth events in every case.
        /// </summary>
        public async Task SaveTPMValue()
        {
            try
            {
                // IsChecklistNotActive shows its alert on a background task, so this returns
                // before the user sees it.
                if (IsChecklistNotActive())
                    return;

                // Stops the device stream so no further readings change the values while the
                // response is built.
                if (IsBluetoothConnected)
                {
                    IsBluetoothValue = true;
                    _bluetoothLeService.StopSendingUpdates();
                }

                // The response carries the current user and time and links to the question through
                // TriggerQuestionID.
                var tpmQuestionResponse = new QuestionResponse
                {
                    ResponseTimestamp = DateTime.Now,
                    ResponseUser = Settings.UserLogin,
                    TriggerQuestionID = SelectedChecklistQuestion.TriggerQuestionID
                };
                if (TPMDecimalValue.HasValue)
                {
                    // Stored with the invariant culture, for example 12.5 is always "12.5", while
                    // TPMStringValue keeps the default ToString of the decimal.
                    tpmQuestionResponse.ResponseValue =  TPMDecimalValue.Value.ToString(CultureInfo.InvariantCulture);
                    TPMStringValue = TPMDecimalValue.ToString();
                }
                else
                {
                    tpmQuestionResponse.ResponseValue = string.Empty;
                }

                // The temperature goes into ResponseValue2 in Celsius whenever the user's scale is
                // Fahrenheit, whether or not an MF-Handle device is connected, rounded to 3 places
                // by the conversion helper; on the Celsius scale the value is stored as read.
                if (TemperatureDecimalValue.HasValue)
                {
                    if (ConnectedDeviceName != null && ConnectedDeviceName.Contains("MF-Handle")
                        && Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                    {
                        tpmQuestionResponse.ResponseValue2 =
                         (TemperatureConversionHelper.FahrenheitToCelsius(TemperatureDecimalValue.Value, 3)).ToString(CultureInfo.InvariantCulture);
                        TemperatureStringValue = TemperatureDecimalValue.ToString();
                    }
                    else
                    {
                        if (Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                        {
                            tpmQuestionResponse.ResponseValue2 =
                                (TemperatureConversionHelper.FahrenheitToCelsius(TemperatureDecimalValue.Value, 3)).ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            tpmQuestionResponse.ResponseValue2 = TemperatureDecimalValue.Value.ToString(CultureInfo.InvariantCulture);
                        }
                        TemperatureStringValue = TemperatureDecimalValue.ToString();
                    }
                }
                else
                {
                    tpmQuestionResponse.ResponseValue2 = string.Empty;
                }

                // Every oil response is tagged with the fixed food item "Oil" and its id.
                tpmQuestionResponse.SelectedFoodItem = "Oil";
                tpmQuestionResponse.SelectedFoodItemId = 2151;
                // Reading .Value throws when the compliance band was never set; the catch then
                // logs and no response is saved.
                tpmQuestionResponse.ComplianceTPMLow = (double)ComplianceLowValue.Value;
                tpmQuestionResponse.ComplianceTPMHigh = (double)ComplianceHighValue.Value;
                // Preferred limits are copied only when both ends are present, which SetBarValues
                // provides only for three-option questions.
                if (PreferredHighValue.HasValue)
                {
                    if (PreferredLowValue.HasValue)
                    {
                        tpmQuestionResponse.PreferredTPMLow = (double)PreferredLowValue.Value;
                        tpmQuestionResponse.PreferredTPMHigh = (double)PreferredHighValue.Value;
                    }
                }

                // Records whether a Bluetooth device was connected at save time, not where each
                // reading came from.
                tpmQuestionResponse.SelectedFoodItemBluetoothThermometerUsed = IsBluetoothConnected;
                tpmQuestionResponse.ResponseType = QuestionCompliance;
                tpmQuestionResponse.ResponseCompliant = IsQuestionCompliant;


                // Without a checklist view model or a selected checklist nothing is saved; only
                // the log events below are sent.
                if (_checklistViewModel != null)
                {

                    var selectedChecklist = _checklistViewModel.SelectedChecklist;
                    if (selectedChecklist != null && SelectedChecklistQuestion != null)
                    {
                        // The reading counts as a Bluetooth TPM only if a TPM value exists and the
                        // device is still connected at save time.
                        if (TPMDecimalValue.HasValue && IsBluetoothConnected)
                        {
                            SelectedChecklistQuestion.IsBluetoothTPMValue = true;
                        }
                        else
                        {
                            SelectedChecklistQuestion.IsBluetoothTPMValue = false;
                        }
                        if (_temperatureDecimalValue.HasValue)
                        {
                            SelectedChecklistQuestion.SelectedTemperature = TemperatureDecimalValue.Value;
                        }
                        // Reading .Value throws here when no TPM was entered, which the catch
                        // logs.
                        SelectedChecklistQuestion.SelectedTPMValue = TPMDecimalValue.Value;
                        SelectedChecklistQuestion.IsCompliant = tpmQuestionResponse.ResponseCompliant;


                        // Bitwise flag test: an option matches when its ResponseType contains
                        // every flag set in the response's type; the first match supplies the
                        // ResponseKey.
                        var triggerResponse = SelectedChecklistQuestion.ResponseOptions?.Where(t => (t.ResponseType & tpmQuestionResponse.ResponseType) == tpmQuestionResponse.ResponseType).ToList();
                        if (triggerResponse != null && triggerResponse.Count > 0)
                        {
                            tpmQuestionResponse.ResponseKey = triggerResponse.FirstOrDefault().ResponseKey;
                            tpmQuestionResponse.IsTriggerType = _checklistViewModel.CheckTriggerchildContain(triggerResponse.FirstOrDefault().ResponseKey);
                        }

                        // Corrective action is taken only when the compliance is not None and at
                        // least one matching option lists corrective actions.
                        var isCorrectiveAction = tpmQuestionResponse.ResponseType != ComplianceEnum.None && triggerResponse != null && triggerResponse.Any(x => x.CorrectiveActions.IsNotNullAndCountNotZero());
                        if (isCorrectiveAction)
                        {
                            // On this path the response is passed to the checklist view model's
                            // corrective-action flow and this method neither adds the response nor
                            // navigates back.
                            _isCorrectiveActionResponse = isCorrectiveAction;
                            SelectedChecklistQuestion.IsAnswered = true;
                            _checklistViewModel.TriggerCorrectiveActionForTempAndOilMonitoring(SelectedChecklistQuestion, tpmQuestionResponse, triggerResponse?.ToArray());
                        }
                        else
                        {
                            SelectedChecklistQuestion.IsAnswered = true;
                            if ((_isCorrectiveActionResponse) == false)
                            {
                                // if the _isCorrectiveActionResponse is false, the app never execute the _checklistViewModel.SelectedChecklistQuestion.QuestionResponses.Add,
                                // so SelectedChecklistQuestion.QuestionResponse =  tpmQuestionResponse will be null.
                                // need to create the List before add the item.
                                SelectedChecklistQuestion.QuestionResponses = new List<QuestionResponse>();
                            }
                            // Stores the response on the question, makes it the checklist's
                            // current question and saves the checklist through the checklist view
                            // model.
                            SelectedChecklistQuestion.QuestionResponses.Add(tpmQuestionResponse);
                            _checklistViewModel.SelectedChecklistQuestion = SelectedChecklistQuestion;
                            await _checklistViewModel.SaveChecklistFromExternalPage(SelectedChecklistQuestion);
                            // Destroy, navigating back and the metrics event run on the main
                            // thread after the save completes.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                Destroy();
                                NavigationService.GoBackAsync();
                                _navigationPerformanceMetricsService.SendEvent("Save Oil Monitoring Question", selectedChecklist.InstanceIdentifier.ToString());
                            });
                        }

                    }
                }
                // Both log events are sent after either path, including when no checklist was
                // available; the null-conditional operators keep them from throwing.
                Utility.APPDLOGSendEvent("Save TPM Oil monitoring viewmodel",
                   Convert.ToString(_checklistViewModel?.SelectedChecklist?.InstanceIdentifier) + "Tid-" + Convert.ToString(SelectedChecklistQuestion?.TriggerQuestionID)
                   + "QnsId-" + Convert.ToString(SelectedChecklistQuestion?.Id) + Convert.ToString(tpmQuestionResponse?.ResponseCompliant) + "TempVal" + tpmQuestionResponse?.ResponseValue);
                LoggingService.SendEvent("Save TPM Oil monitoring viewmodel",
                    Convert.ToString(_checklistViewModel?.SelectedChecklist?.InstanceIdentifier) + "Tid-" + Convert.ToString(SelectedChecklistQuestion?.TriggerQuestionID)
                    + "QnsId-" + Convert.ToString(SelectedChecklistQuestion?.Id) + Convert.ToString(tpmQuestionResponse?.ResponseCompliant) + "TempVal" + tpmQuestionResponse?.ResponseValue,
                    Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SaveTPMValue));
            }
            finally
            {
                // Runs even on the early return and on failure, so after any save attempt the
                // reader is hidden and the Bluetooth handlers are detached.
                IsBluetoothTempReaderVisible = false;

                // Unsubscribe BT events
                if (IsSubscribed) 
                {
                    UnsubscribeEvents();
                }
            }
        }

        /// <summary>
        /// Returns true when a checklist view model exists and its selected checklist is inactive;
        /// the expiry alert and the navigation back happen later on a background task.
        /// </summary>
        private bool IsChecklistNotActive()
        {
            if (_checklistViewModel != null)
            {
                if (!_checklistViewModel.SelectedChecklist.IsActive)
                {
                    Task.Run(async () =>
                    {
                        await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER"), AppConfig.Translate.GetValue("CHECKLIST_IS_EXPIRED"), AppConfig.Translate.GetValue("OK"));
                            // Goes back to the third segment from the end of the navigation path;
                            // for a path "/A/B/C/D" the split gives five parts and index 2, "B",
                            // is the target.
                            var currentPage = NavigationService.GetNavigationUriPath().Split('/');
                            // With three or fewer parts there is no earlier page to return to, so
                            // only the alert is shown.
                            if (currentPage.Count() > 3)
                            {
                                //The source page is the page where Oil Monitoring page opened from
                                await NavigationService.NavigateAsync(currentPage[currentPage.Count() - 3], false);
                            }
                        });
                    });
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops the connection and clears the TPM, the connection flag and the status texts;
        /// called from UnsubscribeEvents while a scan or connection attempt is under way.
        /// </summary>
        private async Task ReselectTemperatureCommandHandler()
        {
            Log(methodName: nameof(ReselectTemperatureCommandHandler));
            try
            {
                await DisconnectBluetooth();
                EnterTPMPlaceholderText = AppConfig.Translate.GetValue("ENTER_TOTAL_POLAR_MATERIALS");
                EnterTemperaturePlaceholderText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
                TPMDecimalValue = null;
                IsBluetoothConnected = false;
                ScanningText = string.Empty;
                ConnectingText = string.Empty;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(ReselectTemperatureCommandHandler));
            }
        }

        /// <summary>
        /// Chooses the Fahrenheit symbol only for the Fahrenheit scale; any other setting gives the
        /// Celsius symbol.
        /// </summary>
        private string GetDegreeNotation()
        {
            var degreeNotation = string.Empty;
            if (Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
            {
                degreeNotation = AppConfig.Translate.GetValue("TEMP_FAHRENHEIT");
            }
            else
            {
                degreeNotation = AppConfig.Translate.GetValue("TEMP_CELCIUS");
            }
            return degreeNotation;
        }

        /// <summary>
        /// Attaches the handlers before starting the scan so the first scanning and connection
        /// events are received; scan failures are logged, not rethrown.
        /// </summary>
        public async Task CheckForDevices()
        {
            Log(methodName: nameof(CheckForDevices));
            if (!IsSubscribed)
            {
                SubscribeToEvents();
            }
            try
            {
                await _bluetoothLeService.StartScanningForDevices();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(CheckForDevices));
            }
           
        }

        /// <summary>
        /// Starts loading the question on the thread pool without awaiting it, so callers do not
        /// wait and errors in the load are handled inside it.
        /// </summary>
        public void SetFirstQuestion(ChecklistQuestion nextQuestion)
        {
           Task.Run(async () =>
           {
               await StartNewQuestion(nextQuestion);
           });
        }
        /// <summary>
        /// Clears old readings, loads the question and its gauge bands, enables the scan button and
        /// then scans unless the TMD device is selected.
        /// </summary>
        private async Task StartNewQuestion(ChecklistQuestion nextQuestion)
        {
            // Clearing first keeps a previous question's readings from showing while the new one
            // loads.
            ClearTPMValue();
            await OnLoadInitializations(nextQuestion);
            IsBluetoothScanEnabled = true;

            if (!IsTMDDeviceSet)
            {
                await CheckForDevices();
            }
        }

        /// <summary>
        /// Attaches the four Bluetooth service events; IsSubscribed is what every other method
        /// checks to avoid attaching twice or detaching when nothing is attached.
        /// </summary>
        private void SubscribeToEvents()
        {
            _bluetoothLeService.DeviceScanningStatusChanged += HandleDeviceScanningStatusChanged;
            _bluetoothLeService.DeviceConnectionStatusChanged += HandleDeviceConnectionStatusChanged;
            _bluetoothLeService.TemperatureDataUpdated += HandleDataUpdated;
            _bluetoothLeService.TPMDataUpdated += HandleTPMDataUpdated;
            IsSubscribed = true;
            Log("Subscribe to bluetooth service events", methodName: nameof(SubscribeToEvents));
        }

        /// <summary>
        /// Detaches the four Bluetooth service events; if a scan or connect is still showing, the
        /// reselect handler is started first to drop the connection and clear the status texts.
        /// </summary>
        public void UnsubscribeEvents()
        {
            // The reselect handler is started without awaiting it, so the detach below happens
            // right away.
            if (IsScanningForDevice || IsConnectingToDevice)
            {
                ReselectTemperatureCommandHandler();
            }
            _bluetoothLeService.DeviceScanningStatusChanged -= HandleDeviceScanningStatusChanged;
            _bluetoothLeService.DeviceConnectionStatusChanged -= HandleDeviceConnectionStatusChanged;
            _bluetoothLeService.TemperatureDataUpdated -= HandleDataUpdated;
            _bluetoothLeService.TPMDataUpdated -= HandleTPMDataUpdated;
            IsSubscribed = false;
            Log("Unsubscribe from bluetooth service events", methodName: nameof(UnsubscribeEvents));
        }

        /// <summary>
        /// Refreshes the connection flag from the service and, for a connected supported device,
        /// switches to Bluetooth mode and asks it to stream updates and to send its last reading.
        /// </summary>
        public async Task GetBluetoothTPMValue()
        {
            try
            {
                // Set on the field, so no change notification is raised for this refresh.
                _isBluetoothConnected = _bluetoothLeService.IsConnected;
                if (IsBluetoothConnected)
                {
                    // The "not this device" link is shown only when the connected device is not
                    // the selected TMD device.
                    if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                    {
                        NotThisDevice = AppConfig.Translate.GetValue("Not_this_Device_text");
                        ClickHereText = AppConfig.Translate.GetValue("Click_here_text");
                    }
                    else
                    {
                        NotThisDevice = string.Empty;
                        ClickHereText = string.Empty;
                    }

                    // Unsupported devices stay connected but get no update request, so their
                    // readings never reach this screen.
                    if (IsSupportedOilDevice)
                    {
                        IsBluetoothValue = true;
                        IsManualValue = false;

                        // Start listening for the characteristic changes on current notifiable characteristics and read values.
                        await _bluetoothLeService.StartSendingUpdates();
                        // Get Last PTR values
                        await _bluetoothLeService.ReadValueAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(GetBluetoothTPMValue));
            }
        }

        /// <summary>
        /// Empties both readings; the decimal setters also turn off the TPM save and value-set
        /// flags.
        /// </summary>
        public void ClearTPMValue()
        {
            TPMStringValue = string.Empty;
            TPMDecimalValue = null;
            TemperatureStringValue = string.Empty;
            TemperatureDecimalValue = null;
            RaisePropertyChanged(nameof(TPMDecimalValue));
        }

        /// <summary>
        /// Disconnects through the service, restores the placeholders and clears the scan text, the
        /// connection and Bluetooth-value flags and the TPM; the temperature is left for callers to
        /// clear.
        /// </summary>
        private async Task DisconnectBluetooth()
        {
            Log(methodName: nameof(DisconnectBluetooth));
           await _bluetoothLeService.Disconnect();
            EnterTPMPlaceholderText = AppConfig.Translate.GetValue("ENTER_TOTAL_POLAR_MATERIALS");
            EnterTemperaturePlaceholderText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
            ScanningText = string.Empty;
            IsBluetoothConnected = false;
            IsBluetoothValue = false;
            TPMDecimalValue = null;
            TPMStringValue = string.Empty;
        }

        /// <summary>
        /// Turns scan status events into the scanning and connecting texts; with the TMD device
        /// selected each state gets its own text, otherwise the scan flag is simply cleared and a
        /// timeout is handed to HandleBluetoothTimeout.
        /// </summary>
        private void HandleDeviceScanningStatusChanged(object sender, ScanningStatusChangedEventArgs e)
        {
            if (Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD"))
            {
                // The flag is set both in a main-thread callback and directly below, so the direct
                // assignment already shows scanning before the callback runs.
                if (e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} ", methodName: nameof(HandleDeviceScanningStatusChanged));
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsScanning;
                    });
                    IsScanningForDevice = true;
                    IsConnectingToDevice = false;
                    ConnectingText = string.Empty;
                    ScanningText = AppConfig.Translate.GetValue("Scanning_text");
                }
                else if (e.IsPairing)
                {
                    // Pairing means the scan found the device, so the scanning text is swapped for
                    // the connecting text.
                    Log($"New Scanning Status: {e.IsPairing} ", methodName: nameof(HandleDeviceScanningStatusChanged));
                    ScanningText = string.Empty;
                    IsConnectingToDevice = true;
                    ConnectingText = AppConfig.Translate.GetValue("Connecting_text");
                }
                else if (e.TimedOut)
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}", methodName: nameof(HandleDeviceScanningStatusChanged));
                    // The timeout handler clears every status flag and shows the no-device alert
                    // for TMD.
                    HandleBluetoothTimeout();
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsPairing || e.IsScanning;
                    });
                }
                else if (!e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}", methodName: nameof(HandleDeviceScanningStatusChanged));
                    
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsPairing && e.IsScanning;
                        
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsPairing || e.IsScanning;
                    });
                }
            }
            else
            {
                // For other devices scanning status text is not shown; both branches below clear
                // the scanning flag and text.
                if (e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} ", methodName: nameof(HandleDeviceScanningStatusChanged));
                }
                else
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}", methodName: nameof(HandleDeviceScanningStatusChanged));
                }

                if (e.IsScanning)
                {
                    IsScanningForDevice = false;
                    ScanningText = string.Empty;
                }
                else
                {
                    // When a scan ends the connecting text is cleared too and the save state is
                    // re-read by the bindings.
                    IsScanningForDevice = false;
                    ScanningText = string.Empty;
                    ConnectingText = string.Empty;
                    RaisePropertyChanged(nameof(IsTPMSaveEnabled));
                }

                if (e.TimedOut)
                {
                    HandleBluetoothTimeout();
                }
            }
        }

        /// <summary>
        /// Resets all scan and connection state on the main thread after a scan times out, and for
        /// the TMD device tells the user no Bluetooth device was found.
        /// </summary>
        private void HandleBluetoothTimeout()
        {
            Log(methodName: nameof(HandleBluetoothTimeout));
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsScanningForDevice = false;
                    ScanningText = string.Empty;
                    IsConnectingToDevice = false;
                    ConnectingText = string.Empty;
                    IsBluetoothConnected = false;
                    RaisePropertyChanged(nameof(IsTPMSaveEnabled));

                    if (Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD"))
                    {
                        // The alert text is unescaped so escape sequences stored in the
                        // translation, such as line breaks, are shown as such.
                        Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BLUETOOTH_DISCONNECT"), Regex.Unescape(AppConfig.Translate.GetValue("NO_BLUETOOTH_DEVICE")), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                });
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleBluetoothTimeout));
            }
        }


        /// <summary>
        /// async void event handler: maps each connection status onto the screen flags and, on
        /// Connected, continues with HandleDeviceConnected; Paired changes nothing.
        /// </summary>
        private async void HandleDeviceConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        {
            // ONYX, Oil and TMD devices status change handling event. 

            Log($"BLE ConnectionStatusChanged New: {e.NewConnectionStatus}  Old: {e.OldConnectionStatus}", methodName: nameof(HandleDeviceConnectionStatusChanged));

            switch (e.NewConnectionStatus)
            {
                case BleConnectionStatus.Connected:
                    IsBluetoothScanEnabled = false;
                    IsBluetoothConnected = true;
                    // Save stays off on connect until a reading arrives, because the
                    // TPMDecimalValue setter turns it back on when a value is received.
                    IsTPMSaveEnabled = false;
                    TPMValueSet = true;
                    TemperatureValueSet = true;
                    ResetOilEnabled = true;
                    await HandleDeviceConnected();
                    break;
                case BleConnectionStatus.Connecting:
                    IsBluetoothScanEnabled = false;
                    IsConnectingToDevice = true;
                    ConnectingText = AppConfig.Translate.GetValue("Connecting_text");
                    IsScanningForDevice = false;
                    ScanningText = "";
                    break;
                // A disconnect re-enables scanning and clears the readings through
                // HandleDeviceDisconnected.
                case BleConnectionStatus.Disconnected:
                    IsBluetoothConnected = false;
                    IsBluetoothScanEnabled = true;
                    TPMValueSet = false;
                    HandleDeviceDisconnected();
                    break;
                case BleConnectionStatus.Paired:
                    break;
            }
        }

        /// <summary>
        /// Sets the connected state, checks the device name against the supported testers,
        /// re-attaches the handlers and requests the latest reading.
        /// </summary>
        private async Task HandleDeviceConnected()
        {
            /* Used to record the time taken from the moment the device was paired to the first time we receive data from it */
            AlviRel.Agent.Instrumentation.StartTimerWithName("Bluetooth Device Connected");

            Log(methodName: nameof(HandleDeviceConnected));
            try
            {
                IsBluetoothConnected = true;
                IsConnectingToDevice = false;
                ConnectingText = string.Empty;
                IsScanningForDevice = false;
                ScanningText = string.Empty;
                IsBluetoothValue = true;
                IsManualValue = false;
                _isToastMessageShown = false;
                ConnectedDeviceName = _bluetoothLeService.ConnectedDeviceName +
                                            AppConfig.Translate.GetValue("Connected_successfully_text");

                Utility.APPDLOGSendEvent("Bluetooth Device - Connected -", "Oil Monitoring Screen - " + ConnectedDeviceName);

                // Only a device named exactly "Oil-Tester" or whose name contains "MF-Handle"
                // counts as supported for oil readings.
                if (_bluetoothLeService.ConnectedDeviceName == "Oil-Tester" ||
                    _bluetoothLeService.ConnectedDeviceName.Contains("MF-Handle"))
                {
                    IsSupportedOilDevice = true;
                }
                else
                {
                    // An unsupported device shows the not-supported text inside the TPM field and
                    // its placeholder and a toast, and stays connected.
                    TPMStringValue = AppConfig.Translate.GetValue("NOT_SUPPORTED_BY_DEVICE");
                    EnterTPMPlaceholderText = AppConfig.Translate.GetValue("NOT_SUPPORTED_BY_DEVICE");
                    await DisplayToastMessage(AppConfig.Translate.GetValue("NOT_SUPPORTED_BY_DEVICE"), "IconCompliantYesPreferredNo");
                    IsSupportedOilDevice = false;
                    _isToastMessageShown = true;
                }

                // The scan and connect flags are already cleared above, so the unsubscribe here
                // does not start the reselect handler; detaching and attaching again leaves
                // exactly one copy of each handler.
                if (!IsSubscribed)
                    SubscribeToEvents();
                else
                {
                    UnsubscribeEvents();
                    SubscribeToEvents();
                }
                
                // Get last TPM
                await GetBluetoothTPMValue();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleDeviceConnected));
            }
        }

        /// <summary>
        /// Stops the connection timer and clears every connection flag, status text and both
        /// readings so the screen returns to manual entry.
        /// </summary>
        private void HandleDeviceDisconnected()
        {
            AlviRel.Agent.Instrumentation.StopTimerWithName("Bluetooth Device Connected");

            Utility.APPDLOGSendEvent("Bluetooth Device - Disconnected -", "Oil Monitoring Screen");

            Log(methodName: nameof(HandleDeviceDisconnected));
            try
            {
                IsBluetoothConnected = false;
                IsSupportedOilDevice = false;
                IsConnectingToDevice = false;
                ConnectingText = string.Empty;
                IsScanningForDevice = false;
                ScanningText = string.Empty;
                TPMDecimalValue = null;
                TPMStringValue = string.Empty;
                IsBluetoothValue = false;
                IsTPMSaveEnabled = false;
                TemperatureStringValue = string.Empty;
                TemperatureDecimalValue = null;
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, nameof(HandleDeviceDisconnected));
            }
        }

        /// <summary>
        /// Handles temperature updates: a "TPM/temperature" value fills both readings and a single
        /// number fills only the temperature; nothing is taken unless a supported device is in
        /// Bluetooth mode.
        /// </summary>
        private async void HandleDataUpdated(object sender, DataUpdatedEventArgs e)
        {
            Log(methodName: nameof(HandleDataUpdated));
            try
            {
                if (IsBluetoothValue && IsSupportedOilDevice)
                {
                    // While the device reports the connecting text, it is shown in the TPM field
                    // instead of a number.
                    if (e.BluetoothValue.Equals(AppConfig.Translate.GetValue("Connecting_text")))
                    {
                        TPMStringValue = AppConfig.Translate.GetValue("Connecting_text");
                    }
                    else if (e.BluetoothValue.Contains('/'))
                    {
                        // For "18.5/175.0" the TPM becomes 18.5 and the temperature 175.0; parts
                        // beyond the second are ignored.
                        TPMDecimalValue = e.BluetoothValue.Split('/')[0].ToDecimal();
                        TemperatureDecimalValue = e.BluetoothValue.Split('/')[1].ToDecimal();
                    }
                    else
                    {
                        // Parsed with the invariant culture and only a decimal point allowed, so
                        // "175.5" works while a minus sign or thousands separator makes Parse
                        // throw, which the catch logs.
                        TemperatureDecimalValue =
                             decimal.Parse(e.BluetoothValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    IsTPMSaveEnabled = false;
                }

                // A reading not marked for saving only refreshes the save state; this handler
                // never saves.
                if (!e.SaveValue)
                {
                    RaisePropertyChanged(nameof(IsTPMSaveEnabled));
                    return;
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleDataUpdated));
            }

        }

        /// <summary>
        /// Handles TPM updates like HandleDataUpdated, except that a single number is the TPM, and
        /// a reading marked for saving leads to one automatic save per visit.
        /// </summary>
        private async void HandleTPMDataUpdated(object sender, DataUpdatedEventArgs e)
        {

            Log(methodName: nameof(HandleTPMDataUpdated));
            try
            {
                if (IsBluetoothValue && IsSupportedOilDevice)
                {
                    if (e.BluetoothValue.Equals(AppConfig.Translate.GetValue("Connecting_text")))
                    {
                        TPMStringValue = AppConfig.Translate.GetValue("Connecting_text");
                    }
                    else if (e.BluetoothValue.Contains('/'))
                    {
                        TPMDecimalValue = e.BluetoothValue.Split('/')[0].ToDecimal();
                        TemperatureDecimalValue = e.BluetoothValue.Split('/')[1].ToDecimal();
                    }
                    else
                    {
                        TPMDecimalValue =
                             decimal.Parse(e.BluetoothValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    IsTPMSaveEnabled = false;
                }

                if (!e.SaveValue)
                {
                    RaisePropertyChanged(nameof(IsTPMSaveEnabled));
                    return;
                }

                // Waits a second before saving, giving the UI time to show the new reading.
                if (e.SaveValue)
                    await Task.Delay(1000);

                // Saves only while the question is still unanswered and only if no automatic save
                // has happened since OnNavigatedTo.
                if (SelectedChecklistQuestion != null && !SelectedChecklistQuestion.IsAnswered)
                {
                    if (lastTempSaved == DateTime.MinValue)
                    {
                        // Stamped before the save so a second reading arriving during the save
                        // cannot start another one.
                        lastTempSaved = DateTime.UtcNow;
                        await SaveTPMValue();
                    }

                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleTPMDataUpdated));
            }
        }

        /// <summary>
        /// Writes an INFO entry tagged with the user, device, class and method; the method name
        /// comes from the caller unless given.
        /// </summary>
        private void Log(string message = null, string className = null, [CallerMemberName] string methodName = "")
        {
            // The class name defaults to the runtime type's full name and the message defaults to
            // the method name, so Log() alone records which method ran.
            className ??= this.GetType().FullName;
            message ??= methodName ?? "";
            LoggingService.Log(new LogRequestModel
            {
                LoggingLevel = LoggingLevelEnum.INFO,
                UserId = Settings.UserName,
                DeviceId = Settings.DeviceId,
                ClassName = className,
                MethodName = methodName,
                LogValue = message ?? ""
            });
        }
        #endregion Private methods

        /// <summary>
        /// Raised by SetBarValues after the gauge bands are read, with the question as sender and
        /// null event args.
        /// </summary>
        public event EventHandler SetupTPMRangeHandler;

        private readonly System.Globalization.CultureInfo defaultCulture = new System.Globalization.CultureInfo("en-US");
    }
}
