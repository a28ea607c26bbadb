using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.ClientServices.EventArguments;
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.Model;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Common.ExtensionMethods;
using RalmeMex.Common.Helpers;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Plugin.BLE.Abstractions.EventArgs;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.ViewModels
{
    public class TemperatureViewModel : BaseViewModel, ITemperatureViewModel
    {
        #region Properties

        //Gauge Related properties
        private double _gaugeLowTemp;

        /// <summary>
        /// False when the device configuration turns on large temperature text; it is set once in
        /// the constructor and never changes afterwards.
        /// </summary>
        public bool UseDefaultFontSize { get; private set; }

        /// <summary>
        /// Lower end of the gauge scale; SetTemperatureValues fills it from the custom gauge
        /// settings for the item's food type, and for cold holding and cooling items it also
        /// becomes ComplianceLowTemp when the item has no low bound.
        /// </summary>
        public double GaugeLowTemp
        {
            get { return _gaugeLowTemp; }

            set
            {
                _gaugeLowTemp = value; RaisePropertyChanged(nameof(GaugeLowTemp));
            }
        }

        private bool _bluetoothTemperatureDevice;

        /// <summary>
        /// Initialised from the EnableBluetoothTemperatureDevice configuration flag, then set false
        /// by HandleDeviceConnected and true again by HandleDeviceDisconnected.
        /// </summary>
        public bool BluetoothTemperatureDevice
        {
            get { return _bluetoothTemperatureDevice; }

            set
            {
                _bluetoothTemperatureDevice = value; RaisePropertyChanged(nameof(BluetoothTemperatureDevice));
            }
        }

        private bool _checkEventhandler;

        /// <summary>
        /// Set to true by the SelectedFoodItem setter when SetupTemptRange has a subscriber and a
        /// non-null item is chosen; nothing in this class sets it back to false.
        /// </summary>
        public bool CheckEventhandler
        {
            get { return _checkEventhandler; }
            set { _checkEventhandler = value; RaisePropertyChanged(nameof(CheckEventhandler)); }
        }

        private double _gaugeHighTemp;

        private bool _isTemperatureSaveVisible;

        /// <summary>
        /// Mirrors IsFoodItemSelected, whose setter writes it on every change.
        /// </summary>
        public bool IsTemperatureSaveVisible
        {
            get { return _isTemperatureSaveVisible; }
            set
            {
                _isTemperatureSaveVisible = value;
                RaisePropertyChanged(nameof(IsTemperatureSaveVisible));
            }
        }

        private string _txtTemperature;

        /// <summary>
        /// Raw text of the manual entry field; it is parsed and committed only when the field loses
        /// focus, in the TextFocused setter.
        /// </summary>
        public string TxtTemperature
        {
            get { return _txtTemperature; }
            set
            {
                _txtTemperature = value;
                // Typing while no device is connected discards a stale Bluetooth reading, because
                // SaveFoodItemTemperature records BluetoothTemperatureDecimal ahead of
                // SelectedTemperature whenever the decimal is non-null.
                if (BluetoothTemperatureDecimal != null && !IsBluetoothConnected)
                {
                    BluetoothTemperatureDecimal = null;
                }
                RaisePropertyChanged(nameof(TxtTemperature));
            }
        }

        /// <summary>
        /// Label printing depends only on the question's IsPnPEnabledAndPermissionAvailable; the
        /// getter has no field of its own, so the SelectedChecklistQuestion setter raises it on
        /// each change.
        /// </summary>
        public bool EnableLabelPrintFlag
        {
            get
            {
                if (SelectedChecklistQuestion != null) { return SelectedChecklistQuestion.IsPnPEnabledAndPermissionAvailable; }
                else { return false; }
            }
        }

        /// <summary>
        /// True when a question and a food item are selected and the item is not the
        /// CheckProductAvailability placeholder, which carries no temperature.
        /// </summary>
        public bool IsPnPEnabled
        {
            get
            {
                if (SelectedChecklistQuestion != null && SelectedFoodItem != null) { return SelectedFoodItem.Id == CheckProductAvailability ? false : true; }
                else { return false; }
            }
        }

        private string _degreeUnit;

        public string DegreeUnit
        {
            get { return _degreeUnit; }
            set { SetProperty(ref _degreeUnit, value); }
        }

        private decimal? _temperatureValue;

        /// <summary>
        /// Copy of the committed manual temperature handed to the view; TextFocused writes it after
        /// each committed entry and ClearTemperature empties it between questions.
        /// </summary>
        public decimal? TemperatureValue
        {
            get { return _temperatureValue; }
            set
            {
                _temperatureValue = value;
                RaisePropertyChanged(nameof(TemperatureValue));
            }
        }

        private bool _entryFocused;

        /// <summary>
        /// Losing focus is the commit point for manual entry: the text is parsed, kept to at most
        /// two decimals, optionally snapped onto a range bound, and stored in SelectedTemperature.
        /// Gaining focus only records the flag and raises the change.
        /// </summary>
        public bool TextFocused
        {
            get { return _entryFocused; }

            set
            {
                _entryFocused = value;

                if (value == false)
                {
                    // The text must parse in the current culture before anything is committed;
                    // blank or unparsable text leaves SelectedTemperature as it was.
                    if (!string.IsNullOrEmpty(TxtTemperature) && decimal.TryParse(TxtTemperature, NumberStyles.Any, CultureInfo.CurrentCulture, out _))
                    {
                        decimal d;
                        string formattedNumber;
                        // The separator check uses the culture of the app's selected language,
                        // while the parsing below uses CultureInfo.CurrentCulture, so the two can
                        // differ.
                        var currentcultureInfo = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);

                        // Both branches parse TxtTemperature the same way. The comma-separator
                        // branch on Android skips the border mapping, so only the other branch
                        // snaps onto bounds. Text that does not parse never gets here, so it
                        // sets no temperature.
                        if (Device.RuntimePlatform == Device.Android && currentcultureInfo.NumberFormat.CurrencyDecimalSeparator == ",")
                        {
                            decimal.TryParse(TxtTemperature, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
                            // The "{0:0.##}" format keeps at most two decimals in the current
                            // culture, so 40.006 becomes "40.01" and 38.5 stays "38.5"; ToDecimal
                            // then reads the text back as a number.
                            formattedNumber = string.Format("{0:0.##}", d);
                            SelectedTemperature = formattedNumber.ToDecimal();

                        }
                        else
                        {
                            decimal.TryParse(TxtTemperature, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
                            formattedNumber = string.Format("{0:0.##}", d);
                            SelectedTemperature = MapToBorderTemperatureIfRequired(formattedNumber.ToDecimal());
                        }


                        // TemperatureValue is raised twice, first as null and then with the new
                        // value, so listeners see a transition even when the same number is
                        // entered again; ShowTemperatureDetailsIfApplicable then confirms
                        // IsTemperatureSet.
                        TemperatureValue = null; TemperatureValue = SelectedTemperature; ShowTemperatureDetailsIfApplicable();
                        EnterTemperatureText = string.Empty; RaisePropertyChanged(nameof(IsTemperatureTakeButtonVisible));

                    }
                    else
                    {
                        if (TemperatureValue != null)
                        {
                            EnterTemperatureText = string.Empty;
                        }
                    }
                    // This runs on every loss of focus, so the translated prompt is restored
                    // whichever branch ran above, and clearing TxtTemperature also drops a stale
                    // Bluetooth decimal when no device is connected.
                    EnterTemperatureText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
                    TxtTemperature = string.Empty;
                }
                RaisePropertyChanged(nameof(TextFocused));
            }
        }

        /// <summary>
        /// In Fahrenheit only, a value lying just past an unrounded bound but at or inside that
        /// bound rounded to two decimals is moved onto the bound, so a display-rounded entry grades
        /// as in range. With PreferredTemperatureHigh 40.006, an entry of 40.01 satisfies 40.006
        /// &lt; 40.01 &lt;= 40.01 and becomes 40.006; with ComplianceTemperatureLow 31.994, an
        /// entry of 31.99 becomes 31.994. The four bounds are checked in turn, each on the possibly
        /// already adjusted value.
        /// </summary>
        private decimal MapToBorderTemperatureIfRequired(decimal temperature)
        {
            //Map temperature to border if out of bounds
            try
            {
                // Celsius entries pass through unchanged, as do entries outside the narrow
                // rounding gap of every bound.
                if (Settings.SelectedTemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                {
                    if (SelectedFoodItem.PreferredTemperatureHigh.HasValue)
                    {
                        decimal preferredTemperatureHighInDecimal = Convert.ToDecimal(SelectedFoodItem.PreferredTemperatureHigh.Value);
                        decimal preferredTemperatureHighWithPrecision = decimal.Round(preferredTemperatureHighInDecimal, 2);

                        if ((preferredTemperatureHighInDecimal < temperature) && (temperature <= preferredTemperatureHighWithPrecision))
                        {
                            temperature = preferredTemperatureHighInDecimal;
                        }
                    }

                    if (SelectedFoodItem.ComplianceTemperatureHigh.HasValue)
                    {
                        decimal complianceTemperatureHighInDecimal = Convert.ToDecimal(SelectedFoodItem.ComplianceTemperatureHigh.Value);
                        decimal complianceTemperatureHighWithPrecision = decimal.Round(complianceTemperatureHighInDecimal, 2);

                        if ((complianceTemperatureHighInDecimal < temperature) && (temperature <= complianceTemperatureHighWithPrecision))
                        {
                            temperature = complianceTemperatureHighInDecimal;
                        }
                    }

                    if (SelectedFoodItem.PreferredTemperatureLow.HasValue)
                    {
                        decimal preferredTemperatureLowInDecimal = Convert.ToDecimal(SelectedFoodItem.PreferredTemperatureLow.Value);
                        decimal preferredTemperatureLowWithPrecision = decimal.Round(preferredTemperatureLowInDecimal, 2);

                        if ((preferredTemperatureLowInDecimal > temperature) && (temperature >= preferredTemperatureLowWithPrecision))
                        {
                            temperature = preferredTemperatureLowInDecimal;
                        }
                    }

                    if (SelectedFoodItem.ComplianceTemperatureLow.HasValue)
                    {
                        decimal complianceTemperatureLowInDecimal = Convert.ToDecimal(SelectedFoodItem.ComplianceTemperatureLow.Value);
                        decimal complianceTemperatureLowWithPrecision = decimal.Round(complianceTemperatureLowInDecimal, 2);

                        if ((complianceTemperatureLowInDecimal > temperature) && (temperature >= complianceTemperatureLowWithPrecision))
                        {
                            temperature = complianceTemperatureLowInDecimal;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as no selected food item, is logged and the value as adjusted
                // so far is returned.
                ex.Log(GetType().FullName, nameof(MapToBorderTemperatureIfRequired));
            }

            return temperature;
        }

        public double GaugeHighTemp
        {
            get { return _gaugeHighTemp; }

            set
            {
                _gaugeHighTemp = value; RaisePropertyChanged(nameof(GaugeHighTemp));
            }
        }

        /// <summary>
        /// The four nullable range fields start as the selected food item's own bounds and are the
        /// values FoodItemComplianceCheck grades against; SetTemperatureValues may fill a missing
        /// compliance bound from the gauge range. A null bound makes every comparison with it
        /// false.
        /// </summary>
        private double? _complianceLowTemp;

        public double? ComplianceLowTemp
        {
            get { return _complianceLowTemp; }

            set
            {
                _complianceLowTemp = value;
                RaisePropertyChanged(nameof(ComplianceLowTemp));
            }
        }

        private double? _complianceHighTemp;

        public double? ComplianceHighTemp
        {
            get { return _complianceHighTemp; }

            set
            {
                _complianceHighTemp = value;
                RaisePropertyChanged(nameof(ComplianceHighTemp));
            }
        }

        private double? _preferredLowTemp;

        public double? PreferredLowTemp
        {
            get { return _preferredLowTemp; }

            set
            {
                _preferredLowTemp = value;
                RaisePropertyChanged(nameof(PreferredLowTemp));
            }
        }

        private double? _preferredHighTemp;

        public double? PreferredHighTemp
        {
            get { return _preferredHighTemp; }

            set
            {
                _preferredHighTemp = value; RaisePropertyChanged(nameof(PreferredHighTemp));
            }
        }

        // End Gauge Related Properties

        private bool _isFoodItemCompliant;

        /// <summary>
        /// Compliance state set from outside this class; SaveFoodItemTemperature keeps it, together
        /// with FoodCompliance, only when its own FoodItemComplianceCheck agrees and FoodCompliance
        /// is not None.
        /// </summary>
        public bool IsFoodItemCompliant
        {
            get { return _isFoodItemCompliant; }
            set
            {
                _isFoodItemCompliant = value;
                RaisePropertyChanged(nameof(IsFoodItemCompliant));
            }
        }

        private ComplianceEnum _foodItemCompliance;

        /// <summary>
        /// ClearTemperature resets it to None, which makes the next save use the freshly computed
        /// grade instead of this value.
        /// </summary>
        public ComplianceEnum FoodCompliance
        {
            get { return _foodItemCompliance; }
            set { _foodItemCompliance = value; RaisePropertyChanged(nameof(FoodCompliance)); }
        }

        private ChecklistQuestion _selectedChecklistQuestion;

        /// <summary>
        /// The setter reads IsAnswered on the new value, so it must not be given null. An answered
        /// question whose IsCompliant is false or null locks the food picker; any other question
        /// unlocks it.
        /// </summary>
        public ChecklistQuestion SelectedChecklistQuestion
        {
            get { return _selectedChecklistQuestion; }
            set
            {
                _selectedChecklistQuestion = value;
                RaisePropertyChanged(nameof(SelectedChecklistQuestion));
                RaisePropertyChanged(nameof(EnableLabelPrintFlag));
                RaisePropertyChanged(nameof(IsPnPEnabled));
                if (_selectedChecklistQuestion.IsAnswered)
                {
                    if (!_selectedChecklistQuestion.IsCompliant.GetValueOrDefault())
                    {
                        IsFoodPickerEnabled = false;
                    }
                    else { IsFoodPickerEnabled = true; }
                }
                else { IsFoodPickerEnabled = true; }
            }
        }

        private List<FoodItem> _foodItems;

        /// <summary>
        /// Working copy of the question's food items built by GetFoodList; CompletePreviousQuestion
        /// sets it to null between questions, and OnLoadInitializations builds SelectableFoodItems
        /// from it.
        /// </summary>
        public List<FoodItem> FoodItems
        {
            get { return _foodItems; }
            set { _foodItems = value; RaisePropertyChanged(nameof(FoodItems)); }
        }

        /// <summary>
        /// Resets the reading state for a new question. _bluetoothTemperature is written directly
        /// because the BluetoothTemperature setter ignores writes unless six conditions hold, so
        /// its change is raised by hand at the end.
        /// </summary>
        public void ClearTemperature()
        {
            SelectedTemperature = null;
            TemperatureValue = null;
            FoodCompliance = ComplianceEnum.None;
            _bluetoothTemperature = null;
            IsBluetoothTempReaderVisible = false;
            BatchQuantity = string.Empty;
            BatchName = string.Empty;
            RaisePropertyChanged(nameof(BluetoothTemperature));
        }

        /// <summary>
        /// Rebuilt from FoodItems in OnLoadInitializations for the food picker.
        /// </summary>
        private SelectableObservableCollection<FoodItem> _selectableFoodItems;

        public SelectableObservableCollection<FoodItem> SelectableFoodItems
        {
            get { return _selectableFoodItems; }
            set { _selectableFoodItems = value; RaisePropertyChanged(nameof(SelectableFoodItems)); }
        }

        private bool _isBluetoothConnected;

        /// <summary>
        /// The early return keeps repeated connection events from resetting the input fields. On
        /// any real change, connect or disconnect, the manual field and link are hidden,
        /// IsBluetoothTemperatureSet becomes true and IsTemperatureSet false; with a food item
        /// chosen the Bluetooth field is shown, with the change-device prompt for every device key
        /// except TMD.
        /// </summary>
        public bool IsBluetoothConnected
        {
            get { return _isBluetoothConnected; }
            set
            {
                if (_isBluetoothConnected == value)
                {
                    return;
                }
                _isBluetoothConnected = value;
                IsManualTemperatureEntryLinkVisible = false;
                IsManualTemperatureFieldVisible = false;
                IsBluetoothTemperatureSet = true;
                IsTemperatureSet = false;
                if (IsFoodItemSelected)
                {
                    IsBluetoothTemperatureFieldVisible = true;
                    if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                    {
                        NotthisDevice = AppConfig.Translate.GetValue("Not_this_Device_text");
                        Clickhere = AppConfig.Translate.GetValue("Click_here_text");
                    }
                    else
                    {
                        NotthisDevice = string.Empty;
                        Clickhere = string.Empty;
                    }
                    
                }
                // IsManualTemperatureEntryLinkVisible has a setter that raises nothing, so its
                // change is announced here along with the others.
                RaisePropertyChanged(nameof(IsBluetoothConnected));
                RaisePropertyChanged(nameof(IsManualTemperatureFieldVisible));
                RaisePropertyChanged(nameof(IsManualTemperatureEntryLinkVisible));
                RaisePropertyChanged(nameof(IsTemperatureSet));
            }
        }

        internal bool _isBluetoothScanEnabled = true;
        /// <summary>
        /// Gates the automatic device scan in StartNewQuestion. Saving an auto-advance answer sets
        /// it false before moving on. CompletePreviousQuestion re-enables it only for an unanswered
        /// or null question, so the next question starts without a new scan.
        /// </summary>
        public bool IsBluetoothScanEnabled
        {
            get { return _isBluetoothScanEnabled; }
            set { _isBluetoothScanEnabled = value; }
        }


        private bool _isManualTemperatureEntryLinkVisible;

        public bool IsManualTemperatureEntryLinkVisible
        {
            get { return _isManualTemperatureEntryLinkVisible; }
            set { _isManualTemperatureEntryLinkVisible = value; }
        }

        private decimal? _selectedTemperature;

        /// <summary>
        /// Committed temperature in the current display scale. Every assignment, including null, is
        /// sent to the navigation metrics service; a value hides the manual field and sets
        /// IsTemperatureSet, which re-evaluates IsTemperatureSaveEnabled, while null clears
        /// IsTemperatureSet.
        /// </summary>
        public decimal? SelectedTemperature
        {
            get { return _selectedTemperature; }
            set
            {
                _selectedTemperature = value;
                RaisePropertyChanged(nameof(SelectedTemperature));
                _navigationPerformanceMetricsService.SendEvent("Selected Temperature", _selectedTemperature.ToString());
                if (_selectedTemperature != null)
                {
                    IsManualTemperatureFieldVisible = false;
                    IsTemperatureSet = true;
                }
                else
                {
                    IsTemperatureSet = false;
                }
            }
        }

        private bool _isManualTemperatureFieldVisible;

        /// <summary>
        /// A request to show the manual field is refused once a temperature is committed; when
        /// accepted it also hides the Bluetooth field, so the two inputs are not opened together
        /// through this path. Each assignment also refreshes IsTemperatureTakeButtonVisible.
        /// </summary>
        public bool IsManualTemperatureFieldVisible
        {
            get { return _isManualTemperatureFieldVisible; }

            set
            {
                if (value)
                {
                    if (SelectedTemperature == null)
                    {
                        _isManualTemperatureFieldVisible = true;
                        IsBluetoothTemperatureFieldVisible = false;
                    }
                    else
                    {
                        _isManualTemperatureFieldVisible = false;
                    }
                }
                else
                {
                    _isManualTemperatureFieldVisible = false;
                }

                RaisePropertyChanged(nameof(IsManualTemperatureFieldVisible));
                RaisePropertyChanged(nameof(IsTemperatureTakeButtonVisible));
            }
        }

        private bool _isBluetoothTemperatureFieldVisible;

        /// <summary>
        /// The CheckProductAvailability placeholder never shows the Bluetooth field, whatever value
        /// is requested.
        /// </summary>
        public bool IsBluetoothTemperatureFieldVisible
        {
            get { return _isBluetoothTemperatureFieldVisible; }

            set
            {
                if (SelectedFoodItem != null && SelectedFoodItem.Id == CheckProductAvailability)
                {
                    _isBluetoothTemperatureFieldVisible = false;
                }
                else
                {
                    _isBluetoothTemperatureFieldVisible = value;
                }
                RaisePropertyChanged(nameof(IsBluetoothTemperatureFieldVisible));
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the button shows whenever the manual field is
        /// hidden, or when it is shown with typed text, a chosen food item and an unanswered
        /// question.
        /// </summary>
        public bool IsTemperatureTakeButtonVisible
        {
            get
            {
                return !_isManualTemperatureFieldVisible || !string.IsNullOrEmpty(TxtTemperature) && SelectedFoodItem != null && !SelectedChecklistQuestion.IsAnswered;
            }
        }

        /// <summary>
        /// The placeholder item can be saved in any state; otherwise a committed manual value or a
        /// Bluetooth text whose GetDecimalValue is not blank is needed, and the question must still
        /// be unanswered. With batch tracking shown, an otherwise enabled save also needs both
        /// BatchName and BatchQuantity, so a missing quantity keeps it disabled.
        /// </summary>
        public bool IsTemperatureSaveEnabled
        {
            get
            {
                var isEnabled = (SelectedFoodItem != null && SelectedFoodItem.Id == CheckProductAvailability) || (IsTemperatureSet || !string.IsNullOrWhiteSpace(BluetoothTemperature.GetDecimalValue())) && !SelectedChecklistQuestion.IsAnswered;

                if (IsBatchVisibility && isEnabled)
                {
                    isEnabled = !(string.IsNullOrWhiteSpace(BatchName)) && !(string.IsNullOrWhiteSpace(BatchQuantity));
                }

                return isEnabled;
            }
        }

        private bool _canSaveTemperatureExecute;

        /// <summary>
        /// Backs CanExecute of SaveTemperatureCommand. Only a false value raises CanExecuteChanged,
        /// which lets the constructor set true before SaveTemperatureCommand is created;
        /// SaveFoodItemTemperature sets it false once a checklist view model is present.
        /// </summary>
        public bool CanSaveTemperatureEexcute
        {
            get { return _canSaveTemperatureExecute; }
            set
            {
                SetProperty(ref _canSaveTemperatureExecute, value);

                if (!_canSaveTemperatureExecute)
                {
                    SaveTemperatureCommand.RaiseCanExecuteChanged();
                }
            }
        }


        private bool _isTemperatureSet;

        /// <summary>
        /// True once a reading is committed; the BluetoothTemperature setter refuses readings while
        /// it is true, and the scan and timeout handlers reopen the manual field only while it is
        /// false.
        /// </summary>
        public bool IsTemperatureSet
        {
            get { return _isTemperatureSet; }
            set
            {
                _isTemperatureSet = value;
                RaisePropertyChanged(nameof(IsTemperatureSet));
                RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
            }
        }

        /// <summary>
        /// Shown only for a real food item chosen through IsFoodItemSelected; the
        /// IsFoodItemSelected setter raises it, since this getter has no field.
        /// </summary>
        public bool IsTemperatureControlVisible
        {
            get
            {
                if (SelectedFoodItem != null && IsFoodItemSelected && SelectedFoodItem.Id != CheckProductAvailability)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private bool _isFoodItemSelected;

        /// <summary>
        /// Set true for any non-null item, including the placeholder, and false when the selection
        /// is cleared; the setter also drives IsTemperatureSaveVisible.
        /// </summary>
        public bool IsFoodItemSelected
        {
            get { return _isFoodItemSelected; }
            set
            {
                _isFoodItemSelected = value;
                IsTemperatureSaveVisible = value;
                RaisePropertyChanged(nameof(IsFoodItemSelected));
                RaisePropertyChanged(nameof(IsTemperatureControlVisible));
            }
        }

        private bool _isFoodPickerEnabled;

        public bool IsFoodPickerEnabled
        {
            get { return _isFoodPickerEnabled; }
            set
            {
                _isFoodPickerEnabled = value;
                RaisePropertyChanged(nameof(IsFoodPickerEnabled));
            }
        }

        private bool _isFoodPickerOpened;

        /// <summary>
        /// While true, StartNewQuestion skips loading the question's food items and scanning;
        /// CompletePreviousQuestion resets it.
        /// </summary>
        public bool IsFoodPickerOpened
        {
            get { return _isFoodPickerOpened; }
            set
            {
                _isFoodPickerOpened = value;
                RaisePropertyChanged(nameof(IsFoodPickerOpened));
            }
        }

        private bool _isScanningForDevice;

        /// <summary>
        /// Read by the SelectedFoodItem setter: while a scan runs, choosing an item keeps the
        /// manual field hidden and leaves the decision to the scan handlers.
        /// </summary>
        public bool IsScanningForDevice
        {
            get { return _isScanningForDevice; }
            private set
            {
                _isScanningForDevice = value;
                RaisePropertyChanged(nameof(IsScanningForDevice));
            }
        }

        private bool _isConnectingForDevice;

        public bool IsConnectingForDevice
        {
            get { return _isConnectingForDevice; }
            private set
            {
                _isConnectingForDevice = value;
                RaisePropertyChanged(nameof(IsConnectingForDevice));
            }
        }

        private bool _isHelpLinkVisible;

        /// <summary>
        /// Follows the current question's IsHelpTextAvailable; it is updated on navigation and on
        /// each move to the next question.
        /// </summary>
        public bool IsHelpLinkVisible
        {
            get { return _isHelpLinkVisible; }
            private set
            {
                _isHelpLinkVisible = value;
                RaisePropertyChanged(nameof(IsHelpLinkVisible));
            }
        }

        public string _scanningText;

        public string ScanningText
        {
            get { return _scanningText; }
            private set
            {
                _scanningText = value;
                RaisePropertyChanged(nameof(ScanningText));
            }
        }

        public string _connectingText;

        public string ConnectingTxt
        {
            get { return _connectingText; }
            set
            {
                SetProperty(ref _connectingText, value);
            }
        }

        public string _notthisDevice;

        /// <summary>
        /// Together with Clickhere, the prompt offering to switch device; both get the translated
        /// texts for every device key except TMD and are emptied for TMD.
        /// </summary>
        public string NotthisDevice
        {
            get { return _notthisDevice; }
            private set
            {
                _notthisDevice = value;
                RaisePropertyChanged(nameof(NotthisDevice));
            }
        }


        public string _clickhere;

        public string Clickhere
        {
            get { return _clickhere; }
            private set
            {
                _clickhere = value;
                RaisePropertyChanged(nameof(Clickhere));
            }
        }

        private string _enterTemperatureText;

        /// <summary>
        /// Prompt of the manual field; reset to the translated Enter_Temperature_Text whenever
        /// manual entry is reopened or focus leaves the field.
        /// </summary>
        public string EnterTemperatureText
        {
            get { return _enterTemperatureText; }
            set
            {
                SetProperty(ref _enterTemperatureText, value);
            }
        }

        private FoodItem _selectedFoodItem;

        /// <summary>
        /// Changing the item resets every reading, then branches: a real item loads its ranges and
        /// shows the manual or Bluetooth field, the CheckProductAvailability placeholder is saved
        /// at once as compliant, and null hides both inputs. The change and SetupTemptRange are
        /// raised in every case, even when the same item is assigned again.
        /// </summary>
        public FoodItem SelectedFoodItem
        {
            get { return _selectedFoodItem; }
            set
            {
                // Only a different reference, including a change to or from null, runs the reset
                // below.
                if (_selectedFoodItem != value || _selectedFoodItem == null && value != null || _selectedFoodItem != null && value == null)
                {
                    // The foodItem field pins a question's single food item: while it is set it is
                    // stored instead of the incoming value, so assigning null or another item
                    // reselects the pinned one.
                    if (foodItem != null)
                    {
                        _selectedFoodItem = foodItem;
                    }
                    else
                    {
                        _selectedFoodItem = value;
                    }

                    // A new item invalidates any earlier reading, manual or Bluetooth, including
                    // the auto-lock base that ProcessBluetoothTemperature compares against.
                    SelectedTemperature = null;
                    IsBluetoothTemperatureSet = false;
                    BluetoothTemperature = string.Empty;
                    BluetoothTemperatureDecimal = null;
                    _baseBluetoothTemperature = string.Empty;

                    if (SelectedFoodItem != null && SelectedFoodItem.Id != CheckProductAvailability)
                    {
                        SetTemperatureValues();

                        IsFoodItemSelected = true;

                        // Without a device the manual field opens, unless a scan is in progress,
                        // in which case the scanning handlers decide later.
                        if (!IsBluetoothConnected)
                        {
                            //we need to handle scanning and entering the data
                            if (IsScanningForDevice)
                            {
                                IsManualTemperatureFieldVisible = false;
                            }
                            else
                            {
                                IsManualTemperatureFieldVisible = true;
                            }

                        }
                        else
                        {
                            IsBluetoothTemperatureFieldVisible = true;
                            if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                            {
                                NotthisDevice = AppConfig.Translate.GetValue("Not_this_Device_text");
                                Clickhere = AppConfig.Translate.GetValue("Click_here_text");
                            }
                            else
                            {
                                NotthisDevice = string.Empty;
                                Clickhere = string.Empty;
                            }

                        }
                    }
                    else if (SelectedFoodItem != null && SelectedFoodItem.Id == CheckProductAvailability)
                    {
                        SelectedTemperature = null;
                        IsFoodItemSelected = true;
                        IsManualTemperatureFieldVisible = false;
                        IsBluetoothTemperatureFieldVisible = false;
                        SelectedChecklistQuestion.IsCompliant = true;
                        RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
                        // The placeholder needs no temperature, so its answer is saved immediately
                        // on a worker thread; the setter returns without waiting for that save.
                        Task.Run(async () =>
                        {
                            await SaveFoodItemTemperature();
                        });
                    }
                    else
                    {
                        IsFoodItemSelected = false;
                        IsManualTemperatureFieldVisible = false;
                        IsBluetoothTemperatureFieldVisible = false;
                    }

                    // Submit is only turned on here; MoveToNextQuestion turns it off when the next
                    // question ends up with no item.
                    if (SelectedFoodItem != null)
                    {
                        IsSubmitVisible = true;
                    }

                    CheckForBatchTracebility();
                }
                RaisePropertyChanged(nameof(SelectedFoodItem));
                RaisePropertyChanged(nameof(IsPnPEnabled));
                // SetupTemptRange receives the item as sender and null arguments;
                // CheckEventhandler records that a subscriber was present for a non-null item.
                if (SetupTemptRange != null && SelectedFoodItem != null)
                {
                    CheckEventhandler = true;
                }
                SetupTemptRange?.Invoke(SelectedFoodItem, null);

            }
        }


        /// <summary>
        /// Progress of a run of consecutive auto-advance questions, filled by
        /// UpdateAutoAdvanceProgress: the location is the 1-based position of the current question
        /// in the run and the length is the run's size, for example 2 and 3.
        /// </summary>
        private string _autoAdvanceProgressText = string.Empty;

        public string AutoAdvanceProgressText
        {
            get { return _autoAdvanceProgressText; }
            set
            {
                _autoAdvanceProgressText = value; RaisePropertyChanged(nameof(AutoAdvanceProgressText));
            }
        }

        private int _autoAdvanceRunLocation;

        public int AutoAdvanceRunLocation
        {
            get { return _autoAdvanceRunLocation; }
            set { _autoAdvanceRunLocation = value; RaisePropertyChanged(nameof(AutoAdvanceRunLocation)); }
        }

        private int _autoAdvanceRunLength;

        public int AutoAdvanceRunLength
        {
            get { return _autoAdvanceRunLength; }
            set { _autoAdvanceRunLength = value; RaisePropertyChanged(nameof(AutoAdvanceRunLength)); }
        }

        private bool _isProgressBarVisible;

        public bool IsProgressBarVisible
        {
            get { return _isProgressBarVisible; }
            set { _isProgressBarVisible = value; RaisePropertyChanged(nameof(IsProgressBarVisible)); }
        }

        private string _connectedDeviceName;

        /// <summary>
        /// Device name followed by the translated Connected_successfully_text, set in the
        /// constructor when already connected and again on each new connection.
        /// </summary>
        public string ConnectedDeviceName
        {
            get { return _connectedDeviceName; }
            set { SetProperty(ref _connectedDeviceName, value); }
        }

        private string _temperatureQuestionTitle;

        public string TemperatureQuestionTitle
        {
            get { return _temperatureQuestionTitle; }
            set { SetProperty(ref _temperatureQuestionTitle, value); }
        }

        /// <summary>
        /// _bluetoothTemperature holds the reading text shown to the user, while
        /// _baseBluetoothTemperature holds the raw reading that auto-lock compares new readings
        /// against; several handlers write these fields directly to get round the guarded setter.
        /// </summary>
        internal string _bluetoothTemperature = string.Empty;
        internal string _baseBluetoothTemperature = string.Empty;

        /// <summary>
        /// Accepts a device reading only while one is expected: reading flag set, device connected,
        /// manual field hidden, nothing committed, a food item chosen and the Bluetooth field
        /// shown. Any other write, including the clears sent on disconnect, is ignored without
        /// notice.
        /// </summary>
        public string BluetoothTemperature
        {
            get { return _bluetoothTemperature; }
            set
            {
                if (IsBluetoothTemperatureSet && IsBluetoothConnected && !IsManualTemperatureFieldVisible && !IsTemperatureSet && IsFoodItemSelected && IsBluetoothTemperatureFieldVisible)
                {
                    if (value.EndsWith("S", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //removing trailing S, not sure what it is, but testo device appends this to the value..
                        _bluetoothTemperature = value.Substring(0, value.Length - 2);
                    }
                    else
                    {
                        _bluetoothTemperature = value;
                    }

                    // The incoming value, not the trimmed one, is parsed here;
                    // ProcessBluetoothTemperature overwrites _bluetoothTemperature with formatted
                    // text when parsing succeeds.
                    ProcessBluetoothTemperature(value);

                    // A live reading replaces any committed manual value, which also clears
                    // IsTemperatureSet.
                    if (SelectedTemperature != null)
                    {
                        SelectedTemperature = null;
                    }

                    RaisePropertyChanged(nameof(BluetoothTemperature));
                }
            }
        }

        private bool _isSubmitVisible;

        public bool IsSubmitVisible
        {
            get { return _isSubmitVisible; }
            set { SetProperty(ref _isSubmitVisible, value); }
        }

        private double _mainGridOpacity;

        public double MainGridOpacity
        {
            get { return _mainGridOpacity; }
            set { SetProperty(ref _mainGridOpacity, value); }
        }

        /// <summary>
        /// Separators that split a reading into its number and its scale; "23.5°C" splits into
        /// "23.5" and two empty pieces, since both ° and C are separators.
        /// </summary>
        readonly char[] degreeSign = new char[] { '°', 'F', 'C', 'f', 'c' };

        /// <summary>
        /// Turns a device string into a decimal and a display text, then, when auto-lock is
        /// configured, tracks whether successive readings stay within 0.5 degrees of a base
        /// reading. For "23,5 °C" the number part "23,5" becomes "23.5", parses in en-US as 23.5,
        /// and the display text becomes the current-culture number, a degree sign and a scale
        /// letter.
        /// </summary>
        private void ProcessBluetoothTemperature(string bluetoothTemperature)
        {
            if (string.IsNullOrEmpty(bluetoothTemperature))
            {
                return;
            }

            var currentCulture = CultureInfo.CurrentCulture;
            var cultureInfo = new CultureInfo("en-US");

            // Everything from the first ° or scale letter on is dropped and spaces are removed,
            // leaving only the numeric part.
            string filteredValue = bluetoothTemperature.Split(degreeSign)[0].Trim().RemoveWhitespace();

            // A comma separator is turned into a point so the fixed en-US parse below accepts it;
            // only a decimal point and a leading sign are allowed, so grouping or exponent forms
            // fail to parse.
            if (filteredValue.Contains(","))
            {
                filteredValue = filteredValue.Replace(",", ".");
            }

            // An unparsable reading clears the decimal but leaves the trimmed text from the setter
            // on display, and skips auto-lock.
            if (!decimal.TryParse(filteredValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultureInfo, out decimal bluetoothTempInDecimal))
            {
                BluetoothTemperatureDecimal = null;
                return;
            }

            string formattedDecimalValue = bluetoothTempInDecimal.ToString(currentCulture);

            string scale;

            // When the reading carries a degree sign, the scale letter normally comes from the
            // app's TemperatureScale, the first letter of its name such as F for Fahrenheit; for
            // one device key the second split segment of the stored reading is used instead.
            if (bluetoothTemperature.Contains(degreeSign[0].ToString()) && bluetoothTemperature.Split(degreeSign).Count() > 1)
            {
                // temp value returned by device has the scale mentioned
                if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TESTO"))
                {
                    scale = TemperatureScale.ToString().Substring(0, 1);
                }
                else
                {
                    scale = _bluetoothTemperature.Split(degreeSign)[1];
                }

            }
            else
            {
                // temp value returned by device doesn't have the scale mentioned
                scale = TemperatureScale.ToString().Substring(0, 1);
            }

            // The display text is rebuilt as number, degree sign and scale, for example 23,5°F in
            // a culture that writes decimals with a comma.
            _bluetoothTemperature = $"{formattedDecimalValue}{'°'}{scale}";

            BluetoothTemperatureDecimal = bluetoothTempInDecimal;

            // Without the auto-lock option the reading is only displayed and stored, and no base
            // or timer is kept.
            if (!_configurationsManagerHelper.Configuration.BluetoothTemperatureAutoLock)
            {
                return;
            }

            // An empty or unparsable base means this is the first reading since a reset: it
            // becomes the base and a timer calls SetBluetoothTemperature every 3 seconds.
            if (!decimal.TryParse(_baseBluetoothTemperature.Split(degreeSign)[0], out decimal previousTemp))
            {
                _baseBluetoothTemperature = bluetoothTemperature;
                _bluetoothTimerValid = true;
                Device.StartTimer(TimeSpan.FromSeconds(3), SetBluetoothTemperature);
                return;
            }

            // A jump of more than 0.5 from the base restarts stabilisation: with base 40.0, a
            // reading of 40.4 keeps the base, while 40.7 becomes the new base and clears
            // _bluetoothTimerValid.
            if (Math.Abs(bluetoothTempInDecimal - previousTemp) > 0.5m)
            {
                _bluetoothTimerValid = false;
                _baseBluetoothTemperature = bluetoothTemperature;
            }
        }

        private decimal? _bluetoothTemperatureDecimal;

        /// <summary>
        /// Parsed device reading in the display scale; when non-null it is the value
        /// SaveFoodItemTemperature records, ahead of any manual entry.
        /// </summary>
        public decimal? BluetoothTemperatureDecimal
        {
            get { return _bluetoothTemperatureDecimal; }
            set { _bluetoothTemperatureDecimal = value; RaisePropertyChanged(nameof(BluetoothTemperatureDecimal)); }
        }

        private bool _isBluetoothTemperatureSet;

        /// <summary>
        /// Gate for incoming readings: HandleDataUpdated forwards data to BluetoothTemperature only
        /// while it is true, and SetBluetoothTemperature keeps its timer running only while it is
        /// false. Each change re-evaluates IsTemperatureSaveEnabled.
        /// </summary>
        public bool IsBluetoothTemperatureSet
        {
            get { return _isBluetoothTemperatureSet; }
            set
            {
                _isBluetoothTemperatureSet = value;
                RaisePropertyChanged(nameof(IsBluetoothTemperatureSet));
                RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
            }
        }

        private bool _isBluetoothTempReaderVisible;

        /// <summary>
        /// Shown while the latest device event carried a value; saving, disconnecting and clearing
        /// hide it.
        /// </summary>
        public bool IsBluetoothTempReaderVisible
        {
            get { return _isBluetoothTempReaderVisible; }
            set
            {
                _isBluetoothTempReaderVisible = value;
                RaisePropertyChanged(nameof(IsBluetoothTempReaderVisible));
            }
        }

        private ChecklistQuestion _currentQuestion;

        /// <summary>
        /// Set on the main thread after food items load; HandleDataUpdated auto-saves only when it
        /// is set, and for most devices only while it is unanswered.
        /// </summary>
        public ChecklistQuestion CurrentQuestion
        {
            get { return _currentQuestion; }
            set
            {
                _currentQuestion = value;
                RaisePropertyChanged(nameof(CurrentQuestion));
            }
        }

        /// <summary>
        /// Stored in the app-wide Settings rather than a field, so a scale pushed by the device
        /// also changes what MapToBorderTemperatureIfRequired, GetDegreeNotation and the save
        /// conversion read.
        /// </summary>
        public TemperatureMeasurementUnits TemperatureScale
        {
            get
            {
                return Settings.SelectedTemperatureScale;
            }
            set
            {
                Settings.SelectedTemperatureScale = value;
                RaisePropertyChanged(nameof(TemperatureScale));
            }
        }

        private double? _SelectedFoodItemComplainceLowTemp;

        /// <summary>
        /// Unlike ComplianceLowTemp and ComplianceHighTemp, these two keep the food item's own
        /// compliance bounds and are never filled from the gauge defaults.
        /// </summary>
        public double? SelectedFoodItemComplianceLowTemp
        {
            get { return _SelectedFoodItemComplainceLowTemp; }
            set { _SelectedFoodItemComplainceLowTemp = value; RaisePropertyChanged(nameof(SelectedFoodItemComplianceLowTemp)); }
        }

        private double? _SelectedfoodItemComplainceHighTemp;

        public double? SelectedFoodItemComplianceHighTemp
        {
            get { return _SelectedfoodItemComplainceHighTemp; }
            set { _SelectedfoodItemComplainceHighTemp = value; RaisePropertyChanged(nameof(SelectedFoodItemComplianceHighTemp)); }
        }

        #endregion Properties

        #region Private Variables

        /// <summary>
        /// Id of the placeholder food item; choosing it skips the temperature, marks the question
        /// compliant and saves at once.
        /// </summary>
        private const int CheckProductAvailability = FoodItem.DefaultFoodItemIDForPictorial;
        /// <summary>
        /// Static, so the automatic TMD rescan in OnNavigatedTo runs once per process rather than
        /// once per page instance.
        /// </summary>
        private static bool IsTMDDeviceSet = false;
        /// <summary>
        /// Owning checklist view model passed in through navigation; saving, batch checks, progress
        /// and preselection all read its SelectedChecklist.
        /// </summary>
        private IChecklistViewModel checklistViewModel;

        public readonly ILoggingService LoggingService;
        private readonly IBluetoothLeService _bluetoothLeService;
        private readonly IDeviceConfigurationsManagerHelper _configurationsManagerHelper;
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        IPrintDataHelper _printDataHelper;
        private decimal? enteredresponse;
        private decimal tempresponse;
        private bool _isBatchVisibility;
        private bool _isBatchEnable;
        private string _batchName;
        private string _batchQuantity;
        /// <summary>
        /// Time of the last auto-save from device data, compared with the service's
        /// TemperatureChangeDelayInMS; starting at MinValue lets the first event through.
        /// </summary>
        DateTime lastTempSaved = DateTime.MinValue;
        /// <summary>
        /// Pinned single food item read by the SelectedFoodItem setter; cleared when saving and
        /// when the next question has other than exactly one item.
        /// </summary>
        FoodItem foodItem = null;
        /// <summary>
        /// Re-entry guard for SaveFoodItemTemperature, released in its finally block.
        /// </summary>
        bool _isSaving = false;
        /// <summary>
        /// Results of the last FoodItemComplianceCheck; that method writes them and
        /// SaveFoodItemTemperature reads them right after the call.
        /// </summary>
        bool response = false;
        ComplianceEnum compliance = ComplianceEnum.None;
        /// <summary>
        /// Set after an auto-advance save so the back action sends SkipOnLoad "2" instead of "1".
        /// </summary>
        bool DontSkipLoad = false;

        #endregion Private Variables

        #region Button Commands

        public DelegateCommand ReselectTemperatureCommand { get; private set; }

        public DelegateCommand RescanTemperatureCommand { get; private set; }

        public DelegateCommand RescanBluetoothCommand { get; private set; }

        public DelegateCommand SaveTemperatureCommand { get; private set; }

        public DelegateCommand QuestionHelpCommand { get; private set; }

        public DelegateCommand PrepAndPrintCommand { get; private set; }

        #endregion Button Commands

        #region Constructor

        /// <summary>
        /// Stores the services, reads display options from the device configuration and wires each
        /// command to its handler; only SaveTemperatureCommand has a CanExecute predicate.
        /// </summary>
        public TemperatureViewModel(INavigationServiceExtension navigationService,
                                    IBluetoothLeService bluetoothLeService,
                                    ILoggingService loggingService,
                                    IDeviceConfigurationsManagerHelper configurationsManagerHelper,
                                    INavigationPerformanceMetricsService navigationPerformanceMetricsService,
                                    IPrintDataHelper printDataHelper)
        {
            _bluetoothLeService = bluetoothLeService;
            NavigationService = navigationService;
            LoggingService = loggingService;
            _configurationsManagerHelper = configurationsManagerHelper;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;
            UseDefaultFontSize = !_configurationsManagerHelper.Configuration.LargeTempTextIsOn;
            _bluetoothTemperatureDevice = _configurationsManagerHelper.Configuration?.EnableBluetoothTemperatureDevice ?? false;
            _printDataHelper = printDataHelper;
            CanSaveTemperatureEexcute = true;
            IsFoodPickerEnabled = true;

            // When a device is already connected from an earlier page, its name is shown at once.
            if (!string.IsNullOrEmpty(_bluetoothLeService.ConnectedDeviceName))
            {
                ConnectedDeviceName = _bluetoothLeService.ConnectedDeviceName + AppConfig.Translate.GetValue("Connected_successfully_text");
            }

            ReselectTemperatureCommand = new DelegateCommand(async () => await ReselectTemperatureCommandHandler());
            RescanBluetoothCommand = new DelegateCommand(async () => await RescanBluetoothCommandHandler());
            RescanTemperatureCommand = new DelegateCommand(async () => await RescanTemperatureCommandHandler());
            SaveTemperatureCommand = new DelegateCommand(async () => await SaveFoodItemTemperature(), CanSaveTempExecute);
            QuestionHelpCommand = new DelegateCommand(() => QuestionHelpCommandHandler());
            PrepAndPrintCommand = new DelegateCommand(async () => await OpenPnpApp());
        }

        private bool CanSaveTempExecute()
        {
            return CanSaveTemperatureEexcute;
        }
        #endregion Constructor


        /// <summary>
        /// Returns Granted at once if already granted, returns a denial on iOS without asking
        /// again, and otherwise prompts; a denial after prompting shows a toast, and any exception
        /// is logged and reported as Unknown.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestLocationPermission()
        {

            try
            {
                PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                if (status == PermissionStatus.Granted)
                {
                    return status;
                }

                // on iOS once a permission has been denied it may not be requested again from the application
                if (status == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return status;
                }
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                if (status == PermissionStatus.Denied)
                {
                    _noConnectivityMessageService.NoConnectivityToastMessage($"Can you enable Locatoion Permesion for working with Pyrometer devices?");
                }
                return status;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(CheckAndRequestLocationPermission));
                return PermissionStatus.Unknown;
            }
        }


        #region Page Life Cycle

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // The permission check is started on the main thread and not awaited, so navigation
            // continues while the prompt is open.
            MainThread.InvokeOnMainThreadAsync(async () => { return await CheckAndRequestLocationPermission(); });

        }


        /// <summary>
        /// &amp;&amp; binds tighter than ||, so events are detached when the device key is TMD on
        /// Android, or whenever Settings.IsTMDKitKat is false; _isSubscribed keeps a second detach
        /// from running.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (Settings.BluetoothDevice == "TMD" && Device.RuntimePlatform == Device.Android || !Settings.IsTMDKitKat)
            {
                if (_isSubscribed)
                {
                    UnsubscribeEvents();
                }
            }
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Loads the question passed as tempQuestion and the owner passed as checklistViewModel,
        /// subscribes to Bluetooth events and sets the degree label, dimming the page to 0.4
        /// opacity meanwhile. It is async void, so callers cannot await it.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Temperature Screen");
            IsActivityInProgress = true;
            MainGridOpacity = 0.4;

            // SetTemperatureValues reads CustomTempGaugeSettings, so the configuration is
            // initialised first when those settings are missing.
            if (_configurationsManagerHelper.Configuration.CustomTempGaugeSettings == null)
              await  DeviceConfigurationsManager.Initialize(Settings.DeviceId, true, true, IsSpark);

            base.OnNavigatingTo(parameters);

            var question = parameters["tempQuestion"] as ChecklistQuestion;
            var localchecklistViewModel = parameters["checklistViewModel"] as IChecklistViewModel;

            // A missing parameter keeps the checklist view model from an earlier navigation.
            if (localchecklistViewModel != null)
            {
                checklistViewModel = localchecklistViewModel;
            }

            if (question != null)
            {
                IsHelpLinkVisible = question.IsHelpTextAvailable ? true : false;
                TemperatureQuestionTitle = question?.Text;
                // SetFirstQuestion starts loading on a worker task without waiting, so the
                // subscription below can run before the question's food items are loaded.
                SetFirstQuestion(question);

            }

            if (!_isSubscribed)
            {
                SubscribeToEvents();
            }

            DegreeUnit = GetDegreeNotation();
            IsActivityInProgress = false;
            MainGridOpacity = 1;

            // For TMD devices a scan starts automatically on the first visit without a connection;
            // later visits in the same process do not start it here, and StartNewQuestion never
            // scans for TMD.
            if (!IsTMDDeviceSet && !IsBluetoothConnected && Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD") && RescanBluetoothCommand.CanExecute())
            {
                RescanBluetoothCommand.Execute();
                IsTMDDeviceSet = true;
            }
        }

        #endregion Page Life Cycle

        /// <summary>
        /// Tracks whether the five service handlers are attached, so subscribe and unsubscribe are
        /// not doubled.
        /// </summary>
        bool _isSubscribed;

        #region subscribe/unsubscribe events

        /// <summary>
        /// Attaches the five handlers and, if a device is already connected, restarts updates at
        /// once for every device key except one particular key.
        /// </summary>
        private void SubscribeToEvents()
        {
            _bluetoothLeService.DeviceScanningStatusChanged += HandleDeviceScanningStatusChanged;
            _bluetoothLeService.DeviceConnectionStatusChanged += HandleDeviceConnectionStatusChanged;
            _bluetoothLeService.TemperatureDataUpdated += HandleDataUpdated;
            _bluetoothLeService.TemperatureScaleChanged += HandleTemperatureScaleChanged;
            _bluetoothLeService.BluetoothStateChanged += HandleBluetoothStateChanged;
            _isSubscribed = true;
            if (IsBluetoothConnected && Settings.BluetoothDevice != AppConfig.Translate.GetValue("THERMOWORKS_BLUE"))
            {
                _bluetoothLeService.StartSendingUpdates();
            }

            Log("Subscribe to bluetooth service events");
        }

        /// <summary>
        /// Any change of the adapter state falls back to manual entry through
        /// ReselectTemperatureCommandHandler, which is started without waiting.
        /// </summary>
        private void HandleBluetoothStateChanged(object sender, BluetoothStateChangedEventArgs e)
        {
            ReselectTemperatureCommandHandler();
        }

        /// <summary>
        /// A scan or connection in progress is abandoned first, which disconnects and reopens
        /// manual entry. After detaching, scanning stops for one device key, and updates stop for
        /// the others while connected.
        /// </summary>
        public void UnsubscribeEvents()
        {

            if (IsScanningForDevice || IsConnectingForDevice)
            {
                ReselectTemperatureCommandHandler();
            }

            _bluetoothLeService.DeviceScanningStatusChanged -= HandleDeviceScanningStatusChanged;
            _bluetoothLeService.DeviceConnectionStatusChanged -= HandleDeviceConnectionStatusChanged;
            _bluetoothLeService.TemperatureDataUpdated -= HandleDataUpdated;
            _bluetoothLeService.TemperatureScaleChanged -= HandleTemperatureScaleChanged;
            _bluetoothLeService.BluetoothStateChanged -= HandleBluetoothStateChanged;
            _isSubscribed = false;

            if (_bluetoothLeService.IsScanning && Settings.BluetoothDevice == AppConfig.Translate.GetValue("THERMOWORKS_BLUE"))
            {
                _bluetoothLeService.StopScanningForDevices();
            }

            if (IsBluetoothConnected && Settings.BluetoothDevice != AppConfig.Translate.GetValue("THERMOWORKS_BLUE"))
            {
                _bluetoothLeService.StopSendingUpdates();
            }

            Log("Unsubscribe from bluetooth service events");
        }
        /// <summary>
        /// Makes sure this view model receives connection events before scanning again, since the
        /// rescan result arrives only through those events.
        /// </summary>
        public async Task ReconnectBluetoothdeviceAsync()
        {
            Console.WriteLine("Bluetooth Reconnect called");
            if (_isSubscribed == false)
            {
                SubscribeToEvents();
            }
            await RescanBluetoothCommandHandler();
            Console.WriteLine("Bluetooth Reconnected");
        }
        #endregion subscribe/unsubscribe events

        #region Event handlers


        /// <summary>
        /// Maps each connection state onto the screen: connected loads a reading, connecting and
        /// disconnecting hide both inputs, and disconnected returns to manual entry. It is async
        /// void because it is an event handler.
        /// </summary>
        async void HandleDeviceConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        {
            Log($"BLE ConnectionStatusChanged New: {e.NewConnectionStatus}  Old: {e.OldConnectionStatus}");
            switch (e.NewConnectionStatus)
            {
                case BleConnectionStatus.Connected:
                    await HandleDeviceConnected();
                    break;
                case BleConnectionStatus.Connecting:
                    IsConnectingForDevice = true; ConnectingTxt = AppConfig.Translate.GetValue("Connecting_text");
                    IsScanningForDevice = false; ScanningText = "";
                    IsManualTemperatureFieldVisible = false;
                    IsBluetoothTemperatureFieldVisible = false;
                    break;
                case BleConnectionStatus.Disconnecting:
                    IsManualTemperatureFieldVisible = false;
                    IsBluetoothTemperatureFieldVisible = false;
                    break;
                case BleConnectionStatus.Disconnected:
                    HandleDeviceDisconnected();
                    break;

            }
        }

        /// <summary>
        /// Setting IsBluetoothConnected first lets its setter hide manual input and show the
        /// Bluetooth field before the remaining flags are adjusted. Reading starts only when a food
        /// item is already chosen, and not for one device key; errors are logged and reported with
        /// the device name.
        /// </summary>
        async Task HandleDeviceConnected()
        {
            Log();
            try
            {

                IsBluetoothConnected = true;
                IsConnectingForDevice = false; ConnectingTxt = string.Empty;
                IsScanningForDevice = false; ScanningText = string.Empty;
                IsBluetoothTemperatureSet = true;
                IsManualTemperatureFieldVisible = false;
                BluetoothTemperatureDevice = false;
                IsTemperatureSet = false;
                ConnectedDeviceName = _bluetoothLeService.ConnectedDeviceName + " " + AppConfig.Translate.GetValue("Connected_successfully_text");
                _bluetoothLeService.StopScanningForDevices();

                if (SelectedFoodItem != null && Settings.BluetoothDevice != AppConfig.Translate.GetValue("THERMOWORKS_BLUE").ToUpper())
                {
                    await GetBluetoothTemp();
                }
                Utility.APPDLOGSendEvent("Bluetooth Device - Connected - ", "Temperature Screen - " + ConnectedDeviceName);
                LoggingService.SendEventWithSplitData("Bluetooth Device Connected - ", "Temperature Screen - " + ConnectedDeviceName, "", "", "");
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleDeviceConnected));
                LoggingService.SendEventWithSplitData("Bluetooth Connection Error - ", ConnectedDeviceName + ": " + ex.Message, "", "", "");
            }

        }

        /// <summary>
        /// IsBluetoothConnected is cleared first, so the BluetoothTemperature setter ignores the
        /// null written after it, which is why the field is also cleared directly. Manual entry
        /// reopens only when a food item is chosen, and the auto-lock base is reset so the next
        /// device starts fresh.
        /// </summary>
        void HandleDeviceDisconnected()
        {
            Log();
            try
            {
                IsBluetoothConnected = false;
                SelectedTemperature = null;
                IsConnectingForDevice = false; ConnectingTxt = string.Empty;
                IsScanningForDevice = false; ScanningText = string.Empty;
                _bluetoothTemperature = null; BluetoothTemperature = null;
                IsBluetoothTemperatureSet = false;
                IsManualTemperatureFieldVisible = IsFoodItemSelected;
                IsBluetoothTemperatureFieldVisible = false;
                BluetoothTemperatureDevice = true;
                _baseBluetoothTemperature = string.Empty;
                EnterTemperatureText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
                BluetoothTemperatureDecimal = null;
                IsBluetoothTempReaderVisible = false;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleDeviceDisconnected));
            }
        }

        private void HandleTemperatureChanged(object sender, CharacteristicUpdatedEventArgs e)
        {

        }

        /// <summary>
        /// TMD devices show scanning and connecting texts for each phase and hand timeouts to
        /// HandleBluetoothTimeout. For every other device key a scan never blocks typing: the
        /// manual field stays open while scanning and reopens afterwards unless a reading is
        /// committed.
        /// </summary>
        void HandleDeviceScanningStatusChanged(object sender, ScanningStatusChangedEventArgs e)
        {
            if (Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD"))
            {
                if (e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} ");
                    // The flag is queued on the main thread and also set directly below; both
                    // writes set it to true.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsScanning;
                    });
                    IsManualTemperatureFieldVisible = false;
                    IsScanningForDevice = true; IsConnectingForDevice = false; ConnectingTxt = string.Empty; ScanningText = AppConfig.Translate.GetValue("Scanning_text");
                }
                else if (e.IsPairing)
                {
                    Log($"New Scanning Status: {e.IsPairing} ");
                    ScanningText = string.Empty;
                    IsConnectingForDevice = true; ConnectingTxt = AppConfig.Translate.GetValue("Connecting_text");
                }
                else if (e.TimedOut)
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}");
                    HandleBluetoothTimeout();
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsScanningForDevice = e.IsPairing || e.IsScanning;
                    });
                }
                else if (!e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}");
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
                if (e.IsScanning)
                {
                    Log($"New Scanning Status: {e.IsScanning} ");
                }
                else
                {
                    Log($"New Scanning Status: {e.IsScanning} TimedOut: {e.TimedOut}");
                }

                // For these devices the scan runs in the background while the user may type a
                // value by hand.
                if (e.IsScanning)
                {
                    IsScanningForDevice = false;
                    IsManualTemperatureFieldVisible = true;
                    ScanningText = string.Empty;
                }
                else
                {
                    IsScanningForDevice = false;
                    ScanningText = string.Empty; ConnectingTxt = string.Empty;
                    IsManualTemperatureFieldVisible = !IsTemperatureSet;
                    RaisePropertyChanged(nameof(IsTemperatureTakeButtonVisible));
                }

                if (e.TimedOut)
                {
                    HandleBluetoothTimeout();
                }
            }
        }

        /// <summary>
        /// All screen changes are queued on the main thread; manual entry reopens unless a reading
        /// is committed, and TMD devices also get an alert. Regex.Unescape turns escape sequences
        /// such as \n in the translated text into real characters.
        /// </summary>
        void HandleBluetoothTimeout()
        {
            Log();
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsBluetoothTemperatureFieldVisible = false;
                    IsScanningForDevice = false; ScanningText = string.Empty;
                    IsConnectingForDevice = false; ConnectingTxt = string.Empty;
                    IsManualTemperatureFieldVisible = !IsTemperatureSet;
                    RaisePropertyChanged(nameof(IsTemperatureTakeButtonVisible));
                    if (Settings.BluetoothDevice == AppConfig.Translate.GetValue("TMD"))
                    {
                        Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BLUETOOTH_DISCONNECT"),
                            Regex.Unescape(AppConfig.Translate.GetValue("NO_BLUETOOTH_DEVICE")),
                            AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                });
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleBluetoothTimeout));
            }
        }

        /// <summary>
        /// Each device event refreshes the reader, forwards the value while readings are accepted,
        /// and, when the event asks to save, auto-saves after a one-second pause. It is async void,
        /// so failures are only logged.
        /// </summary>
        async void HandleDataUpdated(object sender, DataUpdatedEventArgs e)
        {
            Log();
            try
            {
                if (string.IsNullOrEmpty(e.BluetoothValue))
                {
                    IsBluetoothTempReaderVisible = false;
                }
                else
                {
                    IsBluetoothTempReaderVisible = true;
                }

                if (IsBluetoothTemperatureSet)
                {
                    BluetoothTemperature = e.BluetoothValue;
                }

                // Events without SaveValue only update the display and the save button state.
                if (!e.SaveValue)
                {
                    RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
                    return;
                }

                // The one-second pause lets the forwarded reading settle before the save reads it.
                if (e.SaveValue)
                {
                    await Task.Delay(1000);
                }
                // With TemperatureChangeDelayInMS of 3000 and the last save 2500 ms ago, the
                // difference is within the window and this event is dropped.
                if (DateTime.UtcNow.Subtract(lastTempSaved).TotalMilliseconds <= _bluetoothLeService.TemperatureChangeDelayInMS)
                {
                    // Prevent delayed events from firing or firing too quick
                    return;
                }

                // For one device string on Android a save goes ahead even on an answered question;
                // otherwise the current question must still be unanswered. The timestamp is taken
                // before saving, so a second event arriving during the save is dropped.
                if (Settings.BluetoothDevice == "MF-Handle" && Device.RuntimePlatform == "Android" && CurrentQuestion !=null)
                {
                    lastTempSaved = DateTime.UtcNow;
                    await SaveFoodItemTemperature().ConfigureAwait(false);
                }
                else if (CurrentQuestion != null && !CurrentQuestion.IsAnswered)
                {
                    lastTempSaved = DateTime.UtcNow;
                    await SaveFoodItemTemperature().ConfigureAwait(false);
                }

            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(HandleDataUpdated));
            }
        }

        /// <summary>
        /// The device may report its own scale; it is written straight to the shared setting.
        /// </summary>
        void HandleTemperatureScaleChanged(object sender, TemperatureScaleChangedEventArgs e)
        {
            Log();
            TemperatureScale = e.TemperatureScale;
        }

        /// <summary>
        /// Syncs the connection flag from the service without its setter, so no field resets
        /// happen, then prepares the screen for a device reading and asks the service to start
        /// updates and read one value.
        /// </summary>
        public async Task GetBluetoothTemp()
        {
            Log();
            try
            {
                _isBluetoothConnected = _bluetoothLeService.IsConnected;

                if (IsBluetoothConnected)
                {
                    IsBluetoothTemperatureFieldVisible = true;
                    if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                    {
                        NotthisDevice = AppConfig.Translate.GetValue("Not_this_Device_text");
                        Clickhere = AppConfig.Translate.GetValue("Click_here_text");
                    }
                    else
                    {
                        NotthisDevice = string.Empty;
                        Clickhere = string.Empty;
                    }

                    IsBluetoothTemperatureSet = true; IsManualTemperatureFieldVisible = false; IsTemperatureSet = false;

                    // For one device key on Android a failed start triggers
                    // RescanTemperatureCommand, which clears the readings and calls this method
                    // again while connected; other failures are logged by the outer catch.
                    if (Device.RuntimePlatform == Device.Android && Settings.BluetoothDevice == AppConfig.Translate.GetValue("THERMOWORKS_BLUE").ToUpper())
                    {
                        try
                        {
                            await _bluetoothLeService.StartSendingUpdatesAsync().ConfigureAwait(false);
                            await _bluetoothLeService.ReadValueAsync().ConfigureAwait(false);
                        }
                        catch (Exception ex)
                        {
                            if (RescanTemperatureCommand.CanExecute())
                            {
                                RescanTemperatureCommand.Execute();
                            }
                            ex.Log(GetType().FullName, nameof(GetBluetoothTemp));
                        }
                    }
                    else
                    {
                        await _bluetoothLeService.StartSendingUpdates();
                        await _bluetoothLeService.ReadValueAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(GetBluetoothTemp));
            }
        }

        internal bool _bluetoothTimerValid;

        /// <summary>
        /// Callback of the 3-second timer started by ProcessBluetoothTemperature; Device.StartTimer
        /// repeats while it returns true. While connected with the reading flag false it keeps the
        /// timer alive and sets _bluetoothTimerValid; otherwise, or on an exception, it returns
        /// false and the timer stops.
        /// </summary>
        private bool SetBluetoothTemperature()
        {
            Log();
            try
            {
                if (!IsBluetoothTemperatureSet && IsBluetoothConnected)
                {

                    if ((_bluetoothTimerValid && !string.IsNullOrEmpty(BluetoothTemperature) && decimal.TryParse(BluetoothTemperature.Split(degreeSign)[0],
                                                                                   NumberStyles.AllowDecimalPoint,
                                                                                   new CultureInfo(AppConfig.SelectedLanguageCode),
                                                                                   out decimal temperatureValue)))
                    {
                        return true;
                    }

                    _bluetoothTimerValid = true;

                    return true;


                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SetBluetoothTemperature));
            }

            return false;
        }

        /// <summary>
        /// Scans when the adapter is on; with the adapter off it falls back to manual entry.
        /// </summary>
        public async Task CheckForDevices()
        {
            Log();
            try
            {
                if (_bluetoothLeService.IsOn)
                {
                    await _bluetoothLeService.StartScanningForDevices();
                }
                else
                {
                    await ReselectTemperatureCommandHandler();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(CheckForDevices));
            }
        }


        #endregion Event handlers

        #region Methods

        /// <summary>
        /// Chooses the initial food item for SelectedChecklistQuestion: an answered question
        /// restores its saved item, an empty list shows a toast, a single item is pinned and may
        /// start a device read, a batch child checklist selects the item matching its FoodItemId,
        /// and otherwise nothing is selected. Every path that reaches the end clears
        /// SelectedTemperature.
        /// </summary>
        public async Task SetFoodItems()
        {
            Log();
            try
            {
                if (SelectedChecklistQuestion != null)
                {
                    FoodItems = GetFoodList();

                    if (SelectedChecklistQuestion.QuestionResponses != null && SelectedChecklistQuestion.QuestionResponses.Count > 0)
                    {
                        // Find matches on Text, so among items with the same name the first is
                        // restored; no match selects null.
                        SelectedFoodItem = FoodItems.Find(foodItem => foodItem.Text.Equals(SelectedChecklistQuestion.SelectedFood));
                        SelectedTemperature = SelectedChecklistQuestion.SelectedTemperature;
                    }
                    else if (FoodItems == null || (FoodItems != null && FoodItems.Count == 0))
                    {
                        // The toast is started without waiting and stays for two seconds.
                        DisplayFoodItemNotAvailableToastMessage(AppConfig.Translate.GetValue("OOPS_SOMETHING_WENT_WRONG"));
                    }
                    else if (FoodItems.Count == 1)
                    {
                        // _isSaving is cleared before selecting the placeholder because its setter
                        // starts a save at once, and that save returns early while _isSaving is
                        // true.
                        if (FoodItems[0].Id == CheckProductAvailability)
                        {
                            _isSaving = false;
                        }

                        // Pinning through foodItem keeps this single item selected even if a later
                        // assignment passes another value.
                        foodItem = FoodItems[0];
                        SelectedFoodItem = FoodItems[0];
                        if (!SelectedChecklistQuestion.IsNoProductAvailable && Settings.BluetoothDevice != AppConfig.Translate.GetValue("THERMOWORKS_BLUE").ToUpper())
                        {
                            await GetBluetoothTemp();
                        }
                    }
                    else if (IsBatchedChildChecklist())
                    {
                        SelectedFoodItem = SelectedChecklistQuestion?.FoodItems?.FirstOrDefault(fi => fi.FoodItemTextId == checklistViewModel.SelectedChecklist.FoodItemId);
                    }
                    else
                    {
                        foodItem = null;
                        SelectedFoodItem = null;
                    }

                    SelectedTemperature = null;
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SetFoodItems));
            }
        }

        /// <summary>
        /// Returns a copy of the question's items, or an empty list when it has none, so callers
        /// never receive null.
        /// </summary>
        private List<FoodItem> GetFoodList()
        {
            List<FoodItem> foodItems = null;

            if (SelectedChecklistQuestion.FoodItems != null)
            {
                foodItems = SelectedChecklistQuestion.FoodItems.ToList();
            }
            else
            {
                foodItems = new List<FoodItem>();
            }

            return foodItems;
        }

        public void ShowTemperatureDetailsIfApplicable()
        {
            Log();

            if (SelectedTemperature.HasValue)
            {
                IsTemperatureSet = true;
            }
        }

        /// <summary>
        /// Loads a question into the screen: the question is set before SetFoodItems because that
        /// method reads it, and CurrentQuestion is updated on the main thread for the device data
        /// handler. checklistViewModel must already be set; otherwise the exception is caught and
        /// logged and the picker list is not rebuilt.
        /// </summary>
        public async Task OnLoadInitializations(ChecklistQuestion temperatureQuestion)
        {

            if (temperatureQuestion == null)
            {
                Log("OnLoadInitializations: question is null");
                return;
            }

            Log($"OnLoadInitializations {temperatureQuestion.Key}");

            try
            {

                // Clearing the text also drops a stale Bluetooth decimal when no device is
                // connected.
                TxtTemperature = string.Empty;
                SelectedChecklistQuestion = temperatureQuestion;
                await SetFoodItems();
                Device.BeginInvokeOnMainThread(() =>
                {
                    CurrentQuestion = temperatureQuestion;
                });

                BatchName = checklistViewModel.SelectedChecklist?.BatchNumber;

                SelectableFoodItems = new SelectableObservableCollection<FoodItem>(FoodItems);
                // Selecting the only item again re-raises SetupTemptRange even when SetFoodItems
                // already chose it.
                if (FoodItems.Count == 1)
                {
                    SelectedFoodItem = FoodItems[0];
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitializations));
            }
        }

        /// <summary>
        /// Grades a reading against the range fields and stores the result in response and
        /// compliance, which the caller reads afterwards. With a preferred range, inside it is
        /// GreenPreferred, inside the compliance range it is Yellow, and outside both it is Red,
        /// the side chosen by comparing with the lower bound. The caller passes the converted
        /// ResponseValue, not the displayed number.
        /// </summary>
        private bool FoodItemComplianceCheck(double temperature)
        {
            if (PreferredHighTemp != null && PreferredLowTemp != null)
            {
                // With preferred 0 to 5 and compliance -2 to 8, a reading of 3 gives
                // GreenPreferred, 7 gives YellowTooHigh, 9 gives RedTooHigh and -3 gives
                // RedTooLow. A null compliance bound makes its comparisons false, so a reading
                // outside the preferred range falls through to Red.
                if (temperature >= PreferredLowTemp && temperature <= PreferredHighTemp)
                {
                    response = true; compliance = ComplianceEnum.GreenPreferred;
                }
                else if (temperature >= ComplianceLowTemp && temperature <= ComplianceHighTemp)
                {
                    response = true; compliance = temperature < PreferredLowTemp ? ComplianceEnum.YellowTooLow : ComplianceEnum.YellowTooHigh;

                }
                else
                {
                    response = false; compliance = temperature < ComplianceLowTemp ? ComplianceEnum.RedTooLow : ComplianceEnum.RedTooHigh;

                }

                // When the item defines only a compliance low bound, ComplianceHighTemp may hold a
                // gauge default, so a reading above the item's low bound is regraded against the
                // preferred range alone: with item low 60, gauge high 75 and preferred 63 to 70, a
                // reading of 80 first grades RedTooHigh and is then regraded YellowTooHigh.
                if (SelectedFoodItem.ComplianceTemperatureHigh == null && SelectedFoodItem.ComplianceTemperatureLow != null)
                {
                    if (temperature > SelectedFoodItem.ComplianceTemperatureLow)
                    {
                        if (temperature >= PreferredLowTemp && temperature <= PreferredHighTemp)
                        {
                            response = true; compliance = ComplianceEnum.GreenPreferred;
                        }
                        else if (temperature > PreferredHighTemp)
                        {
                            response = true; compliance = ComplianceEnum.YellowTooHigh;
                        }
                        else if (temperature < PreferredLowTemp)
                        {
                            response = true; compliance = ComplianceEnum.YellowTooLow;
                        }
                    }
                }
                else if (SelectedFoodItem.ComplianceTemperatureLow == null && SelectedFoodItem.ComplianceTemperatureHigh != null && temperature < SelectedFoodItem.ComplianceTemperatureHigh)
                {
                    // Mirror case: the item has only a compliance high bound and the reading is
                    // below it, so it is regraded against the preferred range alone.
                    if (temperature >= PreferredLowTemp && temperature <= PreferredHighTemp)
                    {
                        response = true; compliance = ComplianceEnum.GreenPreferred;
                    }
                    else if (temperature > PreferredHighTemp)
                    {
                        response = true; compliance = ComplianceEnum.YellowTooHigh;
                    }
                    else if (temperature < PreferredLowTemp)
                    {
                        response = true; compliance = ComplianceEnum.YellowTooLow;
                    }
                }
            }
            else
            {
                // Without a preferred range the compliance range is the only band: inside is
                // GreenPreferred and outside is Red on the matching side.
                if (temperature >= ComplianceLowTemp && temperature <= ComplianceHighTemp)
                {
                    response = true; compliance = ComplianceEnum.GreenPreferred;
                }
                else
                {
                    response = false; compliance = temperature < ComplianceLowTemp ? ComplianceEnum.RedTooLow : ComplianceEnum.RedTooHigh;
                }

                // With only one compliance bound set on the item, a reading past that bound is
                // GreenPreferred; with item low 60, a reading of 61 is green whatever
                // ComplianceHighTemp holds.
                if (SelectedFoodItem.ComplianceTemperatureHigh == null && SelectedFoodItem.ComplianceTemperatureLow != null)
                {
                    if (temperature > ComplianceLowTemp)
                    {
                        if (temperature > ComplianceLowTemp)
                        {
                            response = true; compliance = ComplianceEnum.GreenPreferred;
                        }
                        else
                        {
                            response = false; compliance = ComplianceEnum.RedTooHigh;
                        }
                    }
                }
                else if (SelectedFoodItem.ComplianceTemperatureLow == null && SelectedFoodItem.ComplianceTemperatureHigh != null && temperature < ComplianceHighTemp)
                {
                    if (temperature < ComplianceHighTemp)
                    {
                        response = true; compliance = ComplianceEnum.GreenPreferred;
                    }
                    else
                    {
                        response = false; compliance = ComplianceEnum.RedTooLow;
                    }
                }
            }


            // This telemetry line is sent on every call.
            LoggingService.SendEvent("Food Item complaince in temp controlChkAgn", $"T:{temperature}"
                + $"Cmplnc:{(int)compliance}MxTR:{GaugeHighTemp}"
                + $"MnTR:{GaugeLowTemp}MxComp:{ComplianceHighTemp}"
                + $"MnComp:{ComplianceLowTemp}MnPFT:{SelectedFoodItem.PreferredTemperatureLow}"
                + $"MxPFT:{SelectedFoodItem.PreferredTemperatureHigh}MxFTComp:{SelectedFoodItem.ComplianceTemperatureHigh}"
                + $" MnFTComp:{SelectedFoodItem.ComplianceTemperatureLow}"
                , Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

            return response;
        }

        /// <summary>
        /// Records the current answer on SelectedChecklistQuestion and hands it to the checklist
        /// view model. After the checklist and batch checks it builds a QuestionResponse and grades
        /// it, then takes one of three exits: corrective actions when a matching one exists, an
        /// in-place move to the next auto-advance question, or a normal save followed by navigating
        /// back.
        /// </summary>
        public async Task SaveFoodItemTemperature()
        {
            Log();
            try
            {
                // An expired checklist shows an alert and navigates away inside
                // IsChecklistNotActive, so nothing is recorded.
                if (await IsChecklistNotActive())
                {
                    return;
                }

                if (!await ValidateBatchName())
                {
                    return;
                }

                var checkOilItemChecking = false;

                var temperatureInfo = new CultureInfo("en-US");

                // Nothing is saved without an item, without a reading for a real item, or while
                // another save is running; the placeholder item needs no reading.
                if (SelectedFoodItem == null || (SelectedFoodItem.Id != CheckProductAvailability && SelectedTemperature == null && BluetoothTemperature == null) || _isSaving == true)
                {
                    return;
                }
                _isSaving = true;
                // The single-item pin is dropped so the next question can select freely.
                foodItem = null;
                // Stopping updates keeps further device readings from changing the value while it
                // is being saved.
                if (IsBluetoothConnected)
                {
                    IsBluetoothTemperatureSet = true;
                    _bluetoothLeService.StopSendingUpdates();
                }
                QuestionResponse tempQuestionResponse = new QuestionResponse
                {
                    ResponseTimestamp = DateTime.Now,
                    ResponseUser = Settings.UserLogin,
                    TriggerQuestionID = SelectedChecklistQuestion.TriggerQuestionID
                };

                // The manual value is used only when no Bluetooth decimal exists. Fahrenheit
                // values pass through FahrenheitToCelsius with 3 as its second argument, and every
                // value is written with en-US formatting, so the text uses a point in any culture;
                // EnteredTempValue keeps the number in the display scale.
                if (SelectedTemperature != null && BluetoothTemperatureDecimal == null)
                {
                    SelectedChecklistQuestion.EnteredTempValue = SelectedTemperature;
                    if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                    {
                        tempQuestionResponse.ResponseValue = TemperatureConversionHelper.
                               FahrenheitToCelsius(Convert.ToDouble(SelectedTemperature),
                               3).ToString(temperatureInfo);
                    }
                    else
                    {
                        tempQuestionResponse.ResponseValue = SelectedTemperature.Value.ToString(temperatureInfo);
                    }

                    tempQuestionResponse.SelectedFoodItemBluetoothThermometerUsed = false;
                }
                else if(BluetoothTemperatureDecimal != null)
                {
                    SelectedChecklistQuestion.EnteredTempValue = BluetoothTemperatureDecimal;
                    if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                    {
                        tempQuestionResponse.ResponseValue = TemperatureConversionHelper.
                               FahrenheitToCelsius(Convert.ToDouble(BluetoothTemperatureDecimal),
                               3).ToString(temperatureInfo);
                    }
                    else
                    {
                        tempQuestionResponse.ResponseValue = BluetoothTemperatureDecimal.Value.ToString(temperatureInfo);
                    }
                    tempQuestionResponse.SelectedFoodItemBluetoothThermometerUsed = true;
                }

                // A missing or non-numeric quantity is stored as 0.
                int.TryParse(BatchQuantity, out var batchQuantity);

                tempQuestionResponse.BatchQuantity = batchQuantity;
                tempQuestionResponse.BatchNumber = BatchName;
                tempQuestionResponse.WorkflowId = SelectedFoodItem.WorkFlowId;
                tempQuestionResponse.SelectedFoodItem = SelectedFoodItem.Text;
                tempQuestionResponse.SelectedFoodItemId = SelectedFoodItem.Id;
                tempQuestionResponse.SelectedFoodComplianceTemperatureLow = SelectedFoodItem.ComplianceTemperatureLow;
                tempQuestionResponse.SelectedFoodComplianceTemperatureHigh = SelectedFoodItem.ComplianceTemperatureHigh;
                tempQuestionResponse.SelectedFoodPreferredTemperatureHigh = SelectedFoodItem.PreferredTemperatureHigh.GetValueOrDefault();
                tempQuestionResponse.SelectedFoodPreferredTemperatureLow = SelectedFoodItem.PreferredTemperatureLow.GetValueOrDefault();

                // The placeholder item is recorded as compliant with no product available;
                // _isSaving is cleared here so a later selection can save again.
                if (SelectedFoodItem.Id == CheckProductAvailability)
                {
                    SelectedChecklistQuestion.IsCompliant = true;
                    _isSaving = false;
                    SelectedChecklistQuestion.IsNoProductAvailable = true;
                }
                else
                {
                    // When the fresh check disagrees with IsFoodItemCompliant, the computed
                    // response and compliance are used. When they agree and no FoodCompliance was
                    // set, the computed values are used as well. Otherwise the view's
                    // IsFoodItemCompliant and FoodCompliance are kept.
                    if (IsFoodItemCompliant != FoodItemComplianceCheck(Convert.ToDouble(tempQuestionResponse.ResponseValue, CultureInfo.InvariantCulture)))
                    {
                        SelectedChecklistQuestion.IsCompliant = response;
                        tempQuestionResponse.ResponseType = compliance;
                    }
                    else if (FoodCompliance == ComplianceEnum.None)
                    {
                        SelectedChecklistQuestion.IsCompliant = response;
                        tempQuestionResponse.ResponseType = compliance;
                    }
                    else
                    {
                        SelectedChecklistQuestion.IsCompliant = IsFoodItemCompliant;
                        tempQuestionResponse.ResponseType = FoodCompliance;
                    }
                    _isSaving = true;
                }
                tempQuestionResponse.ResponseCompliant = SelectedChecklistQuestion.IsCompliant;
                LoggingService.SendEvent("Question complaince while saving food item", $"{checklistViewModel?.SelectedChecklist?.InstanceIdentifier}"
                    + $"Tid-{SelectedChecklistQuestion?.TriggerQuestionID}"
                    + $"QnsId-{SelectedChecklistQuestion?.Id}"
                    + $"{tempQuestionResponse?.ResponseCompliant}"
                    + $"TempVal{tempQuestionResponse?.ResponseValue}"
                    , Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                if (checklistViewModel != null)
                {
                    // Disables the save command so the same answer cannot be submitted again from
                    // the button.
                    CanSaveTemperatureEexcute = false;
                    var selectedChecklist = checklistViewModel.SelectedChecklist;

                    if (selectedChecklist != null)
                    {
                        if (IsBatchEnable)
                        {
                            selectedChecklist.BatchQuantity = batchQuantity;
                        }

                        // The question's SelectedTemperature takes the response value parsed back
                        // in en-US, or zero when there is none, as with the placeholder.
                        SelectedChecklistQuestion.SelectedTemperature = !string.IsNullOrEmpty(tempQuestionResponse.ResponseValue) ?
                                                                        Convert.ToDecimal(tempQuestionResponse.ResponseValue, temperatureInfo) :
                                                                        decimal.Zero;

                        if (BluetoothTemperatureDecimal != null)
                        {
                            SelectedChecklistQuestion.IsBluetoothTemperature = true;
                        }

                        SelectedChecklistQuestion.SelectedFood = SelectedFoodItem.Text;
                        // An option matches when its ResponseType flags include every flag of this
                        // response; an option flagged RedTooLow | RedTooHigh, for instance,
                        // matches either red grade.
                        var responseOptions = SelectedChecklistQuestion.ResponseOptions
                                                                       ?.Where(t => (t.ResponseType & tempQuestionResponse.ResponseType) == tempQuestionResponse.ResponseType)
                                                                       .ToList();

                        if (responseOptions != null && responseOptions.Count > 0)
                        {
                            tempQuestionResponse.ResponseKey = responseOptions.FirstOrDefault().ResponseKey;
                            tempQuestionResponse.IsTriggerType = checklistViewModel.CheckTriggerchildContain(responseOptions.FirstOrDefault().ResponseKey);
                        }

                        // Corrective handling is considered only for a graded response whose
                        // matching options carry corrective actions; the block below narrows that
                        // to actions whose range covers how far the reading is out.
                        var checktemperaturecheck = tempQuestionResponse.ResponseType != ComplianceEnum.None && responseOptions != null && responseOptions.Any(x => x.CorrectiveActions.IsNotNullAndCountNotZero());

                        // Quality control checklists skip the narrowing, so any corrective action
                        // on a matching option counts.
                        if (tempQuestionResponse != null && !selectedChecklist.IsQualityControlChecklist && checktemperaturecheck)
                        {
                            List<CorrectiveAction> correctiveActions = new List<CorrectiveAction>();

                            // For RedTooLow the distance is compliance low minus reading: with a
                            // low of 0 and a reading of -3, the distance 3 is compared with each
                            // action's ComplianceRangeLow to ComplianceRangeHigh, and actions
                            // flagged for all values match regardless.
                            if (tempQuestionResponse.ResponseType == ComplianceEnum.RedTooLow)
                            {

                                // In Fahrenheit the bound goes through CelsiusToFahrenheit and is
                                // compared with EnteredTempValue, which is still in the display
                                // scale.
                                if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                                {
                                    decimal lowValueRange = Convert.ToDecimal(TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(ResultRespons(tempQuestionResponse.SelectedFoodComplianceTemperatureLow.ToString()))));
                                    decimal? data = (lowValueRange - SelectedChecklistQuestion.EnteredTempValue);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                                else
                                {
                                    decimal lowValueRange = ResultRespons(tempQuestionResponse.SelectedFoodComplianceTemperatureLow.ToString());
                                    decimal enteredTemperature = ResultRespons(tempQuestionResponse.ResponseValue);
                                    decimal data = (lowValueRange - enteredTemperature);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                            }
                            else if (tempQuestionResponse.ResponseType == ComplianceEnum.RedTooHigh)
                            {
                                // For RedTooHigh the distance is reading minus compliance high; a
                                // reading of 9 against a high of 5 gives 4.
                                if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                                {
                                    decimal highValueRange = Convert.ToDecimal(TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(ResultRespons(tempQuestionResponse.SelectedFoodComplianceTemperatureHigh.ToString()))));
                                    decimal? data = (SelectedChecklistQuestion.EnteredTempValue - highValueRange);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                                else
                                {
                                    decimal highValueRange = ResultRespons(tempQuestionResponse.SelectedFoodComplianceTemperatureHigh.ToString());
                                    decimal enteredTemperature = ResultRespons(tempQuestionResponse.ResponseValue);
                                    decimal data = (enteredTemperature - highValueRange);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                            }
                            else if (tempQuestionResponse.ResponseType == ComplianceEnum.YellowTooHigh)
                            {
                                // The yellow grades measure the distance from the preferred bounds
                                // instead of the compliance bounds, with the same direction rules.
                                if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                                {
                                    decimal highValueRange = Convert.ToDecimal(TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(ResultRespons(tempQuestionResponse.SelectedFoodPreferredTemperatureHigh.ToString()))));
                                    decimal? data = (SelectedChecklistQuestion.EnteredTempValue - highValueRange);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                                else
                                {
                                    decimal highValueRange = ResultRespons(tempQuestionResponse.SelectedFoodPreferredTemperatureHigh.ToString());
                                    decimal enteredTemperature = ResultRespons(tempQuestionResponse.ResponseValue);
                                    decimal data = (enteredTemperature - highValueRange);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                            }
                            else if (tempQuestionResponse.ResponseType == ComplianceEnum.YellowTooLow)
                            {
                                if (TemperatureScale == TemperatureMeasurementUnits.Fahrenheit)
                                {
                                    decimal lowValueRange = Convert.ToDecimal(TemperatureConversionHelper.CelsiusToFahrenheit(Convert.ToDecimal(ResultRespons(tempQuestionResponse.SelectedFoodPreferredTemperatureLow.ToString()))));
                                    decimal? data = (lowValueRange - SelectedChecklistQuestion.EnteredTempValue);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }

                                else
                                {
                                    decimal lowValueRange = ResultRespons(tempQuestionResponse.SelectedFoodPreferredTemperatureLow.ToString());
                                    decimal enteredTemperature = ResultRespons(tempQuestionResponse.ResponseValue);
                                    decimal data = (lowValueRange - enteredTemperature);
                                    var result = responseOptions.Where(x => x != null).OrderBy(x => x.Sort).SelectMany(x => x.CorrectiveActions.OrderBy(c => c.Sort)).ToList();
                                    if (result != null)
                                    {
                                        correctiveActions = result.Where(x => ((decimal?)x.ComplianceRangeLow <= data && (decimal?)x.ComplianceRangeHigh >= data) || x.ComplianceAllValuesFlag == true).ToList();
                                    }
                                }
                            }
                            // Without any matching action the save continues as a normal answer.
                            if (correctiveActions != null && (correctiveActions.Count > 0))
                            {
                                checktemperaturecheck = true;
                            }
                            else
                            {
                                checktemperaturecheck = false;
                            }

                        }
                        // Corrective path: the question is marked answered, events are detached,
                        // and the checklist view model receives the question, the response and the
                        // matching options; nothing else is stored here.
                        if (checktemperaturecheck)
                        {
                            checkOilItemChecking = checktemperaturecheck;
                            SelectedChecklistQuestion.IsAnswered = true;
                            IsBluetoothScanEnabled = true;
                            if (_isSubscribed)
                            {
                                UnsubscribeEvents();
                            }
                            checklistViewModel.TriggerCorrectiveActionForTempAndOilMonitoring(
                                SelectedChecklistQuestion,
                                tempQuestionResponse,
                                responseOptions.ToArray());
                            return;
                        }

                        // Auto-advance path, taken only when a later auto-advance question exists
                        // by QuestionSort.
                        if (SelectedChecklistQuestion.QuestionType == "AutoAdvanceTemperature" && SelectedChecklistQuestion.QuestionSort < selectedChecklist.Questions.Where(x => x.QuestionType == "AutoAdvanceTemperature").Last().QuestionSort)
                        {
                            // Makes the back action send SkipOnLoad "2".
                            DontSkipLoad = true;

                            SelectedChecklistQuestion.IsAnswered = true;

                            // checkOilItemChecking is false on this path, so the question's
                            // responses are replaced by this single response.
                            if (!checkOilItemChecking)
                            {
                                SelectedChecklistQuestion.QuestionResponses = new List<QuestionResponse>();
                            }

                            SelectedChecklistQuestion.QuestionResponses.Add(tempQuestionResponse);
                            checklistViewModel.SelectedChecklistQuestion = SelectedChecklistQuestion;

                            await checklistViewModel.SaveChecklistFromExternalPage(SelectedChecklistQuestion);

                            var SkpiQuestionIndex = SelectedChecklistQuestion.QuestionSort;

                            // Walks unavailable questions in stored order and steps past each one
                            // sitting directly after the current index: from sort 4 with
                            // unavailable questions at 5 then 6, the index becomes 6 and the next
                            // question sought has sort 7.
                            var findSkipQuestion = selectedChecklist.Questions.Where(x => x.IsQuestionNotAvailable).ToList();

                            if (findSkipQuestion != null)
                            {
                                foreach (var skippedQuestion in findSkipQuestion)
                                {
                                    if (skippedQuestion.QuestionSort == SkpiQuestionIndex + 1)
                                    {
                                        SkpiQuestionIndex = SkpiQuestionIndex + 1;
                                    }
                                }
                            }

                            ChecklistQuestion nextQuestion;

                            // A child question searches child questions sharing its Id, any other
                            // question searches top-level questions; no available match at the
                            // next sort ends the run.
                            if (SelectedChecklistQuestion.IsChild)
                            {
                                nextQuestion = selectedChecklist.Questions.Where(x => x.IsChild && x.Id == SelectedChecklistQuestion.Id)
                                                                          .OrderBy(x => x.QuestionSort)
                                                                          .Where(x => !x.IsQuestionNotAvailable && x.QuestionSort == SkpiQuestionIndex + 1).FirstOrDefault();
                            }
                            else
                            {
                                nextQuestion = selectedChecklist.Questions.Where(x => !x.IsChild)
                                                                          .OrderBy(x => x.QuestionSort)
                                                                          .Where(x => !x.IsQuestionNotAvailable && x.QuestionSort == SkpiQuestionIndex + 1).FirstOrDefault();
                            }

                            if (nextQuestion != null && nextQuestion.QuestionType == "AutoAdvanceTemperature")
                            {
                                if (!nextQuestion.IsAnswered)
                                {
                                    var isChildHeader = false;
                                    IsBluetoothScanEnabled = false;
                                    // A response key that triggers child questions sends the user
                                    // back to the checklist instead of continuing in place.
                                    if (tempQuestionResponse.ResponseKey != 0)
                                    {
                                        isChildHeader = checklistViewModel.CheckTriggerchildContain(tempQuestionResponse.ResponseKey);
                                    }

                                    if (isChildHeader)
                                    {
                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            HandleNavigateBack();
                                        });
                                    }
                                    else
                                    {
                                        // Continuing in place reuses this view model and page for
                                        // the next question, with scanning left off.
                                        await MoveToNextQuestion(nextQuestion);
                                    }

                                }
                                else
                                {
                                    // An already answered next question ends the run.
                                    IsBluetoothScanEnabled = true;
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        HandleNavigateBack();
                                    });

                                }
                            }
                            else
                            {
                                IsBluetoothScanEnabled = true;
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    HandleNavigateBack();
                                });
                            }
                        }
                        else
                        {
                            // Normal path: the responses are replaced by this one, the checklist
                            // is saved, and the page is closed on the main thread.
                            SelectedChecklistQuestion.IsAnswered = true;

                            if (!checkOilItemChecking)
                            {
                                SelectedChecklistQuestion.QuestionResponses = new List<QuestionResponse>();
                            }

                            SelectedChecklistQuestion.QuestionResponses.Add(tempQuestionResponse);
                            checklistViewModel.SelectedChecklistQuestion = SelectedChecklistQuestion;


                            await checklistViewModel.SaveChecklistFromExternalPage(SelectedChecklistQuestion);
                            IsBluetoothScanEnabled = true;
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                HandleNavigateBack();
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged; here and in finally the guard is released and the reader
                // hidden, so the next save can run.
                _isSaving = false;
                IsBluetoothTempReaderVisible = false;
                ex.Log(GetType().FullName, nameof(SaveFoodItemTemperature));
            }
            finally
            {
                _isSaving = false;
                IsBluetoothTempReaderVisible = false;
            }
        }

        #endregion Methods

        #region Page Navigation Methods

        /// <summary>
        /// Starts the move on a worker task and returns at once; its errors are not seen by the
        /// caller.
        /// </summary>
        public void SetNextQuestion(ChecklistQuestion nextQuestion)
        {
            Task.Run(async () =>
            {
                await MoveToNextQuestion(nextQuestion);
            });
        }

        /// <summary>
        /// Clears the old question, keeps the pin only when the next question has exactly one item,
        /// updates title and help link, then loads the next question; submit is hidden when no item
        /// ends up selected.
        /// </summary>
        public async Task MoveToNextQuestion(ChecklistQuestion nextQuestion)
        {
            CompletePreviousQuestion();

            if (nextQuestion.FoodItems?.Count != 1)
            {
                foodItem = null;
            }

            TemperatureQuestionTitle = nextQuestion.Text;
            IsHelpLinkVisible = nextQuestion.IsHelpTextAvailable ? true : false;
            await StartNewQuestion(nextQuestion);

            if (SelectedFoodItem == null)
            {
                IsSubmitVisible = false;
            }

            RaisePropertyChanged(nameof(IsSubmitVisible));
        }

        /// <summary>
        /// Loads the first question on a worker task without waiting.
        /// </summary>
        public void SetFirstQuestion(ChecklistQuestion nextQuestion)
        {
            Task.Run(async () =>
            {
                await StartNewQuestion(nextQuestion);
            });
        }

        /// <summary>
        /// Detaches events and page bindings before going back; GoBackAsync is not awaited.
        /// </summary>
        private void HandleNavigateBack()
        {
            if (_isSubscribed)
            {
                UnsubscribeEvents();
            }
            Destroy();
            NavigationService.GoBackAsync();
        }

        private Page currentPage;

        /// <summary>
        /// Keeps the first page it is given; later calls do not replace it.
        /// </summary>
        public void GetCurrentPageLaunched(Page aPage)
        {
            if (currentPage == null)
            {
                currentPage = aPage;
            }
        }

        /// <summary>
        /// Removes bindings from the page and from its controls named Imgbtn and tempgrd, so the
        /// page stops reading from this view model after leaving.
        /// </summary>
        public override void Destroy()
        {
            if (currentPage is ContentPage contentPage)
            {
                if (contentPage.FindByName("Imgbtn") is ImageButton imageButton)
                {
                    imageButton.RemoveBinding(BindableObject.BindingContextProperty);
                    imageButton.RemoveBinding(VisualElement.StyleProperty);
                    imageButton.BindingContext = null;
                }

                if (contentPage.FindByName("tempgrd") is Grid temperatureGrid)
                {
                    temperatureGrid.RemoveBinding(BindableObject.BindingContextProperty);
                    temperatureGrid.RemoveBinding(VisualElement.BackgroundProperty);
                    temperatureGrid.RemoveBinding(VisualElement.StyleProperty);
                    for (int i = 0; i < temperatureGrid.Children.Count; i++)
                    {
                        temperatureGrid.Children[i].BindingContext = null;
                        temperatureGrid.Children.Remove(temperatureGrid.Children[i]);
                    }
                    temperatureGrid.BindingContext = null;
                }

                contentPage.RemoveBinding(BindableObject.BindingContextProperty);
            }
        }

        /// <summary>
        /// Clears reading and selection state; scanning is re-enabled only when the previous
        /// question is null or unanswered, so an auto-advance move after saving keeps the scan off.
        /// </summary>
        private void CompletePreviousQuestion()
        {
            Log("CompletePreviousQuestion");

            ClearTemperature();

            SelectedFoodItem = null;
            FoodItems = null;
            IsFoodPickerOpened = false;
            if (SelectedChecklistQuestion == null || (!SelectedChecklistQuestion.IsAnswered))
            {
                IsBluetoothScanEnabled = true;
            }

        }

        /// <summary>
        /// Resets the reading, recomputes auto-advance progress, opens the input that fits the
        /// connection state, and loads the question unless the picker is open.
        /// </summary>
        private async Task StartNewQuestion(ChecklistQuestion nextQuestion)
        {
            Log("StartNewQuestion");

            ClearTemperature();

            AutoAdvanceRunLength = 0;
            AutoAdvanceRunLocation = 0;
            AutoAdvanceProgressText = string.Empty;
            UpdateAutoAdvanceProgress(nextQuestion);

            if (!IsBluetoothConnected)
            {
                IsManualTemperatureFieldVisible = true;
            }
            else
            {
                IsBluetoothTemperatureFieldVisible = true;
                if (Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                {
                    NotthisDevice = AppConfig.Translate.GetValue("Not_this_Device_text");
                    Clickhere = AppConfig.Translate.GetValue("Click_here_text");
                }
                else
                {
                    NotthisDevice = string.Empty;
                    Clickhere = string.Empty;
                }

            }

            if (!IsFoodPickerOpened)
            {
                await OnLoadInitializations(nextQuestion);

                // A scan starts automatically only when the configuration enables a Bluetooth
                // device, nothing is connected, IsBluetoothScanEnabled allows it, and the device
                // key is not TMD.
                if (_configurationsManagerHelper.Configuration.EnableBluetoothTemperatureDevice &&
                    !IsBluetoothConnected && IsBluetoothScanEnabled && Settings.BluetoothDevice != AppConfig.Translate.GetValue("TMD"))
                {
                    await CheckForDevices();
                }
            }
        }

        /// <summary>
        /// Counts the run of consecutive AutoAdvanceTemperature questions around the current one in
        /// list order. For types Temperature, auto, auto, auto, Temperature with the current
        /// question at index 2, one auto question lies before and one after, giving location 2 and
        /// length 3. Other question types hide the bar.
        /// </summary>
        public void UpdateAutoAdvanceProgress(ChecklistQuestion question)
        {
            Log();
            try
            {
                if (question == null || question.QuestionType != "AutoAdvanceTemperature")
                {
                    IsProgressBarVisible = false;
                    AutoAdvanceRunLength = 0;
                    AutoAdvanceRunLocation = 0;
                    AutoAdvanceProgressText = string.Empty;

                    return;
                }

                var autoAdvanceRunLength = 1;
                var autoAdvanceRunLocation = 1;

                // The position is found by Key in the checklist's question list.
                var currentQuestionIndex = checklistViewModel.SelectedChecklist.Questions.ToList().FindIndex(q => q.Key == question.Key);

                if (currentQuestionIndex > 0 && checklistViewModel.SelectedChecklist.Questions[currentQuestionIndex - 1].QuestionType == "AutoAdvanceTemperature")
                {
                    autoAdvanceRunLength++;
                    autoAdvanceRunLocation++;

                    // Each earlier auto question raises both counts; the first other type stops
                    // the walk.
                    for (int i = currentQuestionIndex - 2; i >= 0; i--)
                    {
                        if (checklistViewModel.SelectedChecklist.Questions[i] != null && checklistViewModel.SelectedChecklist.Questions[i].QuestionType == "AutoAdvanceTemperature")
                        {
                            autoAdvanceRunLength++;
                            autoAdvanceRunLocation++;
                            continue;
                        }

                        break;
                    }
                }

                if (currentQuestionIndex < checklistViewModel.SelectedChecklist.Questions.Count - 1 && checklistViewModel.SelectedChecklist.Questions[currentQuestionIndex + 1].QuestionType == "AutoAdvanceTemperature")
                {
                    autoAdvanceRunLength++;

                    // Later auto questions raise only the length.
                    for (int i = currentQuestionIndex + 2; i < checklistViewModel.SelectedChecklist.Questions.Count; i++)
                    {
                        if (checklistViewModel.SelectedChecklist.Questions[i] != null && checklistViewModel.SelectedChecklist.Questions[i].QuestionType == "AutoAdvanceTemperature")
                        {
                            autoAdvanceRunLength++;
                            continue;
                        }

                        break;
                    }
                }

                AutoAdvanceRunLength = autoAdvanceRunLength;
                AutoAdvanceRunLocation = autoAdvanceRunLocation;
                AutoAdvanceProgressText = $"{AutoAdvanceRunLocation} {AppConfig.Translate.GetValue("CHECKLIST_TITLE_TXT_OF")} {AutoAdvanceRunLength} {AppConfig.Translate.GetValue("TEMPERATURE_PAGE_TITLE")} ";
                IsProgressBarVisible = true;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(UpdateAutoAdvanceProgress));
            }
        }

        #endregion Page Navigation Methods
        #region Command Handlers

        /// <summary>
        /// Disconnects and returns to manual entry; the finally block resets the screen whether or
        /// not the disconnect succeeded. The log event is sent unless the reading text is exactly
        /// empty.
        /// </summary>
        async Task ReselectTemperatureCommandHandler()
        {
            Log();
            try
            {
                if (_bluetoothTemperature != string.Empty)
                {
                    Utility.APPDLOGSendEvent("Item Selected -", "Temperature Screen - Retake temperature");
                }
                await DisconnectBluetooth().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(ReselectTemperatureCommandHandler));
            }
            finally
            {
                _bluetoothLeService.StopScanningForDevices();
                IsManualTemperatureFieldVisible = IsFoodItemSelected;
                EnterTemperatureText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
                IsBluetoothTemperatureFieldVisible = false;
                _bluetoothTemperature = string.Empty; _baseBluetoothTemperature = string.Empty;
                ScanningText = string.Empty;
                ConnectingTxt = string.Empty;
                SelectedTemperature = null;
                BluetoothTemperatureDecimal = null;
            }
        }
        /// <summary>
        /// Parses a number written with either separator and rounds it to two decimals. When the
        /// selected language uses a comma, points become commas first, so "4.444" becomes "4,444",
        /// parses as 4.444 and formats as "4,44" before ToDecimal reads it back; an unparsable
        /// value yields 0.
        /// </summary>
        decimal ResultRespons(string value)
        {
            if (CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode).NumberFormat.CurrencyDecimalSeparator == ",")
            {
                if (value.Contains("."))
                {
                    value = value.Replace(".", ",");
                }

                decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d);
                string formattedNumber = string.Format("{0:0.##}", d);
                return tempresponse = formattedNumber.ToDecimal();
            }

            decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal tempValue);
            string formattedValue = string.Format("{0:0.##}", tempValue);
            return tempresponse = formattedValue.ToDecimal();
        }

        /// <summary>
        /// Awaits the service disconnect, then resets the screen to manual entry when a food item
        /// is chosen; the connection flag itself changes through the Disconnected event.
        /// </summary>
        async Task DisconnectBluetooth()
        {
            Log();
            Utility.APPDLOGSendEvent("Bluetooth Device - Disconnected - ", "Temperature Screen");
            await _bluetoothLeService.Disconnect().ConfigureAwait(false);
            IsManualTemperatureFieldVisible = IsFoodItemSelected;
            EnterTemperatureText = AppConfig.Translate.GetValue("Enter_Temperature_Text");
            ScanningText = string.Empty;
            IsBluetoothTemperatureSet = false;
            IsBluetoothTempReaderVisible = false;
            SelectedTemperature = null;
            BluetoothTemperature = string.Empty;
            Log($"Disconnect Bluetooth, Bluetooth status : {IsBluetoothConnected.ToString()}");
        }

        /// <summary>
        /// Clears the reading and its auto-lock base, drops any current connection, then scans
        /// again or falls back to manual entry when the adapter is off.
        /// </summary>
        internal async Task RescanBluetoothCommandHandler()
        {
            Log();
            Utility.APPDLOGSendEvent("TemperatureVieModel", "Temperature Screen - Rescan");
            try
            {
                IsManualTemperatureFieldVisible = false;
                _bluetoothTemperature = string.Empty; _baseBluetoothTemperature = string.Empty;
                if (IsBluetoothConnected)
                {
                    IsBluetoothTemperatureFieldVisible = false;
                    await DisconnectBluetooth();
                }

                await CheckForDevices();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(RescanBluetoothCommandHandler));
            }
        }

        /// <summary>
        /// Only for a connected device: clears the readings and requests a fresh one through
        /// GetBluetoothTemp.
        /// </summary>
        internal async Task RescanTemperatureCommandHandler()
        {
            Log();
            try
            {
                if (!IsBluetoothConnected)
                {
                    return;
                }

                SelectedTemperature = null; BluetoothTemperature = string.Empty;
                _bluetoothTemperature = string.Empty; _baseBluetoothTemperature = string.Empty;
                IsBluetoothTemperatureSet = true;
                await GetBluetoothTemp();
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(RescanTemperatureCommandHandler));
            }

        }

        #endregion Command Handlers

        #region Static Methods

        /// <summary>
        /// Copies the item's bounds into the range fields and picks the gauge scale from the custom
        /// gauge settings by FoodItemType, compared as the enum member's name. For cold holding and
        /// cooling a missing compliance low takes the gauge low; for hot holding and cooking a
        /// missing compliance high takes the gauge high; other types leave the gauge unchanged.
        /// </summary>
        internal void SetTemperatureValues()
        {
            Log();
            // The metric event reads SelectedFoodItem.Text before the null check below, so an item
            // must be selected, as the SelectedFoodItem setter ensures.
            _navigationPerformanceMetricsService.SendEvent("Selected Fooditem", SelectedFoodItem.Text);
            try
            {
                if (SelectedFoodItem != null)
                {
                    PreferredLowTemp = SelectedFoodItem.PreferredTemperatureLow;
                    PreferredHighTemp = SelectedFoodItem.PreferredTemperatureHigh;
                    ComplianceLowTemp = SelectedFoodItem.ComplianceTemperatureLow;
                    ComplianceHighTemp = SelectedFoodItem.ComplianceTemperatureHigh;

                    if (SelectedFoodItem.FoodItemType != null)
                    {

                        if (SelectedFoodItem.FoodItemType.Equals(FoodItemType.ColdHolding.ToString()))
                        {
                            GaugeLowTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.ColdHoldingLowTemperature;
                            GaugeHighTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.ColdHoldingHighTemperature;
                            if (ComplianceLowTemp == null)
                            {
                                ComplianceLowTemp = GaugeLowTemp;
                            }
                            SelectedFoodItemComplianceLowTemp = SelectedFoodItem.ComplianceTemperatureLow;
                            SelectedFoodItemComplianceHighTemp = SelectedFoodItem.ComplianceTemperatureHigh;
                        }
                        else if (SelectedFoodItem.FoodItemType.Equals(FoodItemType.Cooling.ToString()))
                        {
                            GaugeLowTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.CoolingLowTemperature;
                            GaugeHighTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.CoolingHighTemperature;
                            if (ComplianceLowTemp == null)
                            {
                                ComplianceLowTemp = GaugeLowTemp;
                            }
                            SelectedFoodItemComplianceLowTemp = SelectedFoodItem.ComplianceTemperatureLow;
                            SelectedFoodItemComplianceHighTemp = SelectedFoodItem.ComplianceTemperatureHigh;
                        }
                        else if (SelectedFoodItem.FoodItemType.Equals(FoodItemType.HotHolding.ToString()))
                        {
                            GaugeLowTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.HotHoldingLowTemperature;
                            GaugeHighTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.HotHoldingHighTemperature;
                            if (ComplianceHighTemp == null)
                            {
                                ComplianceHighTemp = GaugeHighTemp;
                            }
                            SelectedFoodItemComplianceHighTemp = SelectedFoodItem.ComplianceTemperatureHigh;
                            SelectedFoodItemComplianceLowTemp = SelectedFoodItem.ComplianceTemperatureLow;
                        }
                        else if (SelectedFoodItem.FoodItemType.Equals(FoodItemType.Cooking.ToString()))
                        {
                            GaugeLowTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.CookingLowTemperature;
                            GaugeHighTemp = _configurationsManagerHelper.Configuration.CustomTempGaugeSettings.CookingHighTemperature;
                            if (ComplianceHighTemp == null)
                            {
                                ComplianceHighTemp = GaugeHighTemp;
                            }
                            SelectedFoodItemComplianceHighTemp = SelectedFoodItem.ComplianceTemperatureHigh;
                            SelectedFoodItemComplianceLowTemp = SelectedFoodItem.ComplianceTemperatureLow;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SetTemperatureValues));
            }
        }

        /// <summary>
        /// Sends a debug log entry; the caller's member name fills MethodName and stands in for the
        /// message when none is given. A logging failure is caught so it does not break the caller.
        /// </summary>
        private void Log(string message = null, string className = null, [CallerMemberName] string methodName = "")
        {
            try
            {
                LoggingService.Log(new LogRequestModel
                {
                    LoggingLevel = LoggingLevelEnum.Debug,
                    UserId = Settings.UserName,
                    DeviceId = Settings.DeviceId,
                    ClassName = className ?? GetType().FullName,
                    MethodName = methodName,
                    LogValue = message ?? methodName ?? string.Empty
                });
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(Log));
            }
        }



        #endregion Static Methods

        #region Event Subscription

        /// <summary>
        /// Raised on every SelectedFoodItem assignment with the item as sender.
        /// </summary>
        public event EventHandler SetupTemptRange;

        #endregion Event Subscription

        /// <summary>
        /// Opens the help dialog for the current question; nothing happens without one.
        /// </summary>
        void QuestionHelpCommandHandler()
        {
            if (SelectedChecklistQuestion != null)
            {
                var navParams = new NavigationParameters();

                navParams.Add("question", SelectedChecklistQuestion);

                NavigationService.NavigateAsync("QuestionHelpModalDialog", navParams);
            }
        }

        /// <summary>
        /// Label for the app-wide scale; any scale other than Fahrenheit gets the Celsius text.
        /// </summary>
        private string GetDegreeNotation()
        {
            string degreeNotation = string.Empty;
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
        /// Shows one toast at a time for two seconds; a call while one is visible is dropped.
        /// </summary>
        public async Task DisplayFoodItemNotAvailableToastMessage(string toastMessage)
        {
            if (!IsToastMessageVisible)
            {
                IsToastMessageVisible = true;
                PopupText = toastMessage;
                await Task.Delay(2000);
                IsToastMessageVisible = false;
            }
        }
        /// <summary>
        /// Returns true for an inactive checklist after alerting and navigating to the path segment
        /// three from the end: "/A/B/C/D" splits into five parts and the target is "B". Paths with
        /// three parts or fewer stay put; exceptions are logged and treated as active.
        /// </summary>
        private async Task<bool> IsChecklistNotActive()
        {
            try
            {
                if (checklistViewModel != null && checklistViewModel.SelectedChecklist != null && checklistViewModel.SelectedChecklist.IsActive == false)
                {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_EXPIRED_USER"), AppConfig.Translate.GetValue("CHECKLIST_IS_EXPIRED"), AppConfig.Translate.GetValue("OK"));

                        var navigationPath = NavigationService.GetNavigationUriPath().Split('/');
                        if (navigationPath.Count() > 3)
                        {
                            await NavigationService.NavigateAsync(navigationPath[navigationPath.Count() - 3]);
                        }
                    });

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(IsChecklistNotActive));
                return false;
            }

        }

        #region Batch Tracebility Properties

        /// <summary>
        /// Gets or sets a value indicating whether is batch visibility.
        /// </summary>
        public bool IsBatchVisibility
        {
            get { return _isBatchVisibility; }
            set { SetProperty(ref _isBatchVisibility, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether batch entry is enabled.
        /// </summary>
        public bool IsBatchEnable
        {
            get { return _isBatchEnable; }
            set { SetProperty(ref _isBatchEnable, value); }
        }

        /// <summary>
        /// Gets or sets the batch name.
        /// </summary>
        public string BatchName
        {
            get { return _batchName; }
            set
            {
                // NumberValidator filters the entered text before it is stored, and every change
                // re-evaluates IsTemperatureSaveEnabled, which needs both batch fields while batch
                // tracking is shown.
                _batchName = value.NumberValidator();
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the batch quantity.
        /// </summary>
        public string BatchQuantity
        {
            get { return _batchQuantity; }
            set
            {
                _batchQuantity = value.NumberValidator();
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsTemperatureSaveEnabled));
            }
        }

        /// <summary>
        /// Batch fields show for items with a positive WorkFlowId and are editable only when the
        /// checklist's own WorkFlowId and FoodItemId are set and not positive; a batch child
        /// checklist with FoodItemId 12 shows them but leaves IsBatchEnable false.
        /// </summary>
        private void CheckForBatchTracebility()
        {
            IsBatchVisibility = SelectedFoodItem != null && SelectedFoodItem.WorkFlowId.HasValue && SelectedFoodItem.WorkFlowId > 0;

            IsBatchEnable = IsBatchVisibility && checklistViewModel?.SelectedChecklist?.WorkFlowId != null && checklistViewModel?.SelectedChecklist?.WorkFlowId <= 0 && checklistViewModel?.SelectedChecklist?.FoodItemId != null && checklistViewModel?.SelectedChecklist?.FoodItemId <= 0;

        }

        #endregion Batch Tracebility Properties

        /// <summary>
        /// Rejects a batch name already used for the same food item, checking only when batch
        /// fields are shown, editable and filled. First the other temperature questions of this
        /// checklist are searched case-insensitively, then the server when online, or, offline,
        /// stored batch parent checklists for the store submitted within the last day, matched
        /// exactly along with workflow and item. Each rejection shows an alert.
        /// </summary>
        private async Task<bool> ValidateBatchName()
        {
            var isAcceptedByServer = true;

            if (IsBatchVisibility && IsBatchEnable && !string.IsNullOrWhiteSpace(BatchName))
            {
                IsActivityInProgress = true;

                var batchedChecklistValidationModel = new BatchChecklistTrigger()
                {
                    BatchName = BatchName,
                    FoodItemId = SelectedFoodItem.FoodItemTextId.GetValueOrDefault(),
                    WorkFlowId = SelectedFoodItem.WorkFlowId
                };

                foreach (var question in checklistViewModel?.SelectedChecklist?.Questions)
                {
                    if (question.QuestionType == "Temperature" || question.QuestionType == "AutoAdvanceTemperature")
                    {
                        if (question.FoodItems != null && question.QuestionResponses != null && question.QuestionResponses.Any(f => !string.IsNullOrWhiteSpace(f.BatchNumber) && f.BatchNumber.Equals(BatchName, StringComparison.CurrentCultureIgnoreCase) && f.SelectedFoodItemId == SelectedFoodItem.Id))
                        {
                            isAcceptedByServer = false;
                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BATCHTRACKING_BATCH"), AppConfig.Translate.GetValue("BATCH_NAME_VALIDATION"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                            IsActivityInProgress = false;
                            return isAcceptedByServer;
                        }
                    }
                }
                if (AppConfig.AppConnectivityState == NetworkStates.Online)
                { 
                    // Resolves IWorkflowService from the container on each call and awaits its
                    // verdict.
                    isAcceptedByServer = await Prism.Ioc.IContainerProviderExtensions.Resolve<IWorkflowService>(Settings.Container)?.ValidateBatchName(batchedChecklistValidationModel);

                    if (!isAcceptedByServer)
                    {
                        await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BATCHTRACKING_BATCH"), AppConfig.Translate.GetValue("BATCH_NAME_VALIDATION"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                        isAcceptedByServer = false;
                    }
                }
                else
                {
                    // Offline, only local history from the last 24 hours is searched.
                    var checklists = _checklistInstanceStorageService.FindAllForLocation(Settings.AssignedStoreIdentifier)?.Where(x => x.IsBatchParentWorkFlowChecklist && x.SubmittedDeviceTime >= DateTime.Now.AddDays(-1));
                    if (checklists != null)
                    {
                        foreach (var checklist in checklists)
                        {
                            foreach (var question in checklist.Questions.ToList() ?? new List<ChecklistQuestion>())
                            {
                                foreach (var qr in question.QuestionResponses ?? new List<QuestionResponse>())
                                {
                                    if(qr.BatchNumber == this.BatchName)
                                    {
                                        if (qr.WorkflowId == SelectedFoodItem.WorkFlowId && qr.SelectedFoodItemId == SelectedFoodItem.Id)
                                        {
                                            await Application.Current.MainPage.DisplayAlert(AppConfig.Translate.GetValue("BATCHTRACKING_BATCH"), AppConfig.Translate.GetValue("BATCH_NAME_VALIDATION"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                                            IsActivityInProgress = false;
                                            isAcceptedByServer = false;
                                            break;
                                        }
                                    }
                                   
                                    
                                }
                            }
                        }
                    }
                }
            }
            IsActivityInProgress = false;

            return isAcceptedByServer;
        }

        /// <summary>
        /// True for a temperature question on a batch child checklist tied to a food item;
        /// SetFoodItems uses it to preselect that item.
        /// </summary>
        private bool IsBatchedChildChecklist()
        {
            if (checklistViewModel != null && checklistViewModel.SelectedChecklist != null)
            {
                if (checklistViewModel.SelectedChecklist.FoodItemId.GetValueOrDefault() > 0 && SelectedChecklistQuestion != null && checklistViewModel.SelectedChecklist.IsBatchChildWorkFlowChecklist)
                {
                    if (SelectedChecklistQuestion.QuestionType == "AutoAdvanceTemperature" || SelectedChecklistQuestion.QuestionType == "Temperature")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds print data for the chosen item and list area, then launches the external app
        /// through IAppLauncer resolved from the container; failures are logged.
        /// </summary>
        public async Task OpenPnpApp()
        {
            try
            {
                LoggingService.SendEvent("Print Label Tapped", $"TemperatureViewModel,OpenPnpApp", Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                string parameters = await _printDataHelper.CreatePrintDataModel("1", checklistViewModel?.SelectedChecklist?.ListAreaName , SelectedFoodItem?.Id.ToString(), "TemperaturePage", SelectedFoodItem?.Text);
                Utility.APPDLOGSendEvent("TemperatureViewModel", "OpenPnpApp", parameters);
                await Prism.Ioc.IContainerProviderExtensions.Resolve<IAppLauncer>(Settings.Container)?.LauchExternalApp(parameters);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OpenPnpApp));
            }
        }

        /// <summary>
        /// A new command is created on every read of this property.
        /// </summary>
        public override DelegateCommand OnBackTapped
        {
            get
            {
                return new DelegateCommand(TempPageOnBackTappedAction);
            }
        }

        /// <summary>
        /// Tells the previous page how to reload through SkipOnLoad: "2" after an auto-advance save
        /// on this page, "1" otherwise.
        /// </summary>
        void TempPageOnBackTappedAction()
        {
            var parameter = new NavigationParameters();
            if (DontSkipLoad)
            {
                parameter.Add("SkipOnLoad", "2");
            }
            else
            {
                parameter.Add("SkipOnLoad", "1");
            }
            NavigationService.GoBackAsync(parameter);
        }
    }
}
