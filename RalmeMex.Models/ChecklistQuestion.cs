/*
 * Holds one checklist question both as a JSON payload and as a Prism bindable view model. Server
 * fields map through JsonProperty names, while JsonIgnore members hold on-screen state such as
 * selections, temperatures, slider values, photo paths and button flags. Many members are computed
 * on each read from other members rather than stored. Setters therefore raise change notifications
 * by name for the dependents that read them, and a new computed property must be added to the
 * notifications of each input it reads. Availability combines ActiveFlag, the location flag and
 * several date windows, and the photo label combines the question-level and response-level photo
 * requirements.
 */
using Bratero.CustomerAuditApplication.Enum.Extensions;
using RalmeMex.Common;
using RalmeMex.Common.Resources;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalmeMex.Models
{
    /// <summary>
    /// Setters that go through SetProperty raise PropertyChanged only when the value differs;
    /// setters that assign the field and call RaisePropertyChanged directly raise it on every
    /// assignment, even when the value is equal.
    /// </summary>
    public class ChecklistQuestion : BindableBase
    {
        private List<QuestionResponseOption> _responseOptions;
        private List<QuantityOnHand> _quantityOnHand;
        private List<QuestionResponse> _questionResponses;
        /// <summary>
        /// Stored as the enum member name because QuestionAndResponPhotoRequirement and
        /// TakePhotoText compare strings against PhotoRequirement member names; with this default,
        /// a null question-level requirement resolves to NotRequired.
        /// </summary>
        private string _responsePhotoRequirement = RalmeMex.Common.PhotoRequirement.NotRequired.ToString();
        private bool _activeFlag = true;
        private List<Tags> _tags;
        private string _photoRequirement;
        private string _unitOfMeasurePlaceholderText;
        private bool _isReadOnly;
        private bool _isChoiceYesNoReadOnly;
        private bool? _isCompliant;
        private bool _isAnswered;
        private bool? _button1StyleFlag;
        private bool? _button2StyleFlag;
        private bool? _button3StyleFlag;
        private QuestionResponseOption _selectedChoiceResponse;
        private FoodItem _selectedChoiceFood;
        private decimal _selectedTemperature;
        private string _selectedFood;
        private bool _isBluetoothTemperature;
        private bool _isNoProductAvailable;
        private string _singleLineText;
        private bool _isPhotoButtonVisible;
        private bool _isCommentSectionVisible;
        private bool? _locationActiveFlag;
        private DateTime _effectiveDateTime;
        private DateTime _expirationDateTime;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private DateTime? _locationStartDate;
        private DateTime? _locationEndDate;
        private decimal? _rangeLow;
        private decimal? _rangeHigh;
        private bool? _noMinimum = false;
        private bool? _noMaximum = false;
        private decimal? _sliderValue;
        private string _numericalRangeValue;
        private bool _isClearQuestionEnabled;
        private int _clearQuestionIconSelector = 3;
        private bool _enableLabelPrintFlag;
        private bool _isNotHistoryChecklist = true;
        private bool _isQuestionSelectedToClear;
        private decimal? _inventoryTextValue;
        private string _recommendedOrder;
        private decimal _selectedTPMValue;
        private bool _isBluetoothTPMValue;
        [JsonIgnore]
        private bool _isTempButtonEnabled = true;
        private bool _isPhotoButtonVisibleForHistoryAutorespCheck;
        private bool _isPlaceHolderVisible;
        private string _displayTime;
        private bool _timePickerPlaceHolder;
        private bool _isPrintLabelPermissionAvailble;

        /// <summary>
        /// The server key ListQuestionKey fills Id, which is separate from QuestionKey below.
        /// </summary>
        [JsonProperty("ListQuestionKey")]
        public int Id { get; set; }
        
        [JsonProperty("QuestionKey")]
        public int QuestionKey { get; set; }

        [JsonProperty("QuestionType")]
        public string QuestionType { get; set; }

        [JsonProperty("RequiredFlag")]
        public bool IsRequired { get; set; }

        [JsonProperty("AllowNAFoodItemFlag")]
        public bool AllowNAFoodItemFlag { get; set; }

        [JsonProperty("RandomizeFoodItemsFlag")]
        public bool RandomizeFoodItemsFlag { get; set; }

        [JsonProperty("QuestionTrainingType")]
        public string QuestionTrainingType { get; set; }

        [JsonProperty("ProductKey")]
        public int ProductKey { get; set; }

        [JsonProperty("ProductSort")]
        public int? ProductSort { get; set; }

        [JsonProperty("ProductType")]
        public int? ProductType { get; set; }

        [JsonProperty("ProductTextId")]
        public int ProductTextId { get; set; }

        [JsonProperty("UnitofMeasureText")]
        public string UnitofMeasureText { get; set; }

        [JsonProperty("SKUTextName")]
        public string SKUTextName { get; set; }

        [JsonProperty("RecommendedOnHandText")]
        public string RecommendedOnHandText { get; set; }

        [JsonProperty("QuantityOnHandText")]
        public string QuantityOnHandText { get; set; }

        [JsonProperty("IsCritical")]
        public bool? IsCritical { get; set; }

        [JsonProperty("Products")]
        public List<Products> Products { get; set; }

        [JsonProperty("FoodItems")]
        public List<FoodItem> FoodItems { get; set; }

        [JsonProperty("SKU")]
        public List<SKU> SKU { get; set; }

        /// <summary>
        /// Restricts BT Metrics for Options in choice type questions
        /// </summary>
        [JsonProperty("ExcludeBluetoothMetrics")]
        public bool ExcludeBluetoothMetrics { get; set; }

        [JsonProperty("DateAndTimeFormat")]
        public int? DateAndTimeFormat { get; set; }

        [JsonProperty("ResponseScored")]
        public bool? ResponseScored { get; set; }

        [JsonProperty("UserComments")]
        public UserComments UserComments { get; set; }

        /// <summary>
        /// Deserialized from Responses. The first three entries feed Button1Text to Button3Text,
        /// and the second entry also drives IsReccomendedOnHand; this setter notifies only
        /// ResponseOptions itself.
        /// </summary>
        [JsonProperty("Responses")]
        public List<QuestionResponseOption> ResponseOptions
        {
            get => _responseOptions;
            set
            {
                _responseOptions = value;
                RaisePropertyChanged("ResponseOptions");
            }
        }

        [JsonProperty("QuantityOnHand")]
        public List<QuantityOnHand> QuantityOnHand
        {
            get => _quantityOnHand;
            set
            {
                _quantityOnHand = value;
                RaisePropertyChanged("QuantityOnHand");
            }
        }

        // Used only for question responses json format only
        [JsonProperty("QuestionResponse")]
        public List<QuestionResponse> QuestionResponses
        {
            get => _questionResponses;
            set
            {
                _questionResponses = value;
                RaisePropertyChanged("QuestionResponses");
            }
        }

        [JsonProperty("Tags")]
        public List<Tags> Tags
        {
            get => _tags;
            set => SetProperty(ref _tags, value);
        }

        /// <summary>
        /// Besides itself, notifies the two derived members that read it,
        /// QuestionAndResponPhotoRequirement and TakePhotoText.
        /// </summary>
        [JsonProperty("PhotoRequirement")]
        public string PhotoRequirement
        {
            get => _photoRequirement;
            set
            {
                SetProperty(ref _photoRequirement, value);
                RaisePropertyChanged("QuestionAndResponPhotoRequirement");
                RaisePropertyChanged("TakePhotoText");
            }
        }

        public string Text { get; set; }

        [JsonIgnore]
        public string UnitOfMeasurePlaceholderText
        {
            // The getter rebuilds the field from the localized prefix and UnitofMeasureText on
            // every read, so a value given to the setter is replaced at the next read and only the
            // setter's notification has an effect. With a null UnitofMeasureText the result is the
            // prefix followed by a space.
            get => _unitOfMeasurePlaceholderText = AppResources.QUANTITY_ON_HAND_IN + " " + UnitofMeasureText;
            set
            {
                _unitOfMeasurePlaceholderText = value;
                RaisePropertyChanged("UnitOfMeasurePlaceholderText");
            }
        }

        /// <summary>
        /// A non-null TrainingId is all IsTrainingAvailable checks, and that in turn feeds
        /// IsHelpIconVisible.
        /// </summary>
        public int? TrainingId { get; set; }
        public string TrainingName { get; set; }
        public string TrainingDescription { get; set; }
        public string TrainingUrl { get; set; }

        [JsonProperty("QuestionSort")]
        public int QuestionSort { get; set; }

        [JsonProperty("ObservedQuestions")]
        public int? ObservedQuestions { get; set; }

        [JsonProperty("MinimumPreferred")]
        public int? MinimumPreferred { get; set; }

        [JsonProperty("AddResponseTextToNameFlag")]
        public bool AddResponseInTitle { get; set; }

        [JsonProperty("EnableClearQuestionFlag")]
        public bool IsClearQuestionEnabled
        {
            get => _isClearQuestionEnabled;
            set
            {
                _isClearQuestionEnabled = value;
                RaisePropertyChanged("IsClearQuestionEnabled");
            }
        }

        [JsonIgnore]
        public bool IsPnPEnabledAndPermissionAvailable
        {
            // Needs both the server flag and the role check. EnableLabelPrintFlag notifies this
            // property, but the role check reads global settings and raises nothing, so a role
            // change shows only after some other notification.
            get => EnableLabelPrintFlag && IsPrintLabelPermissionAvailble;
        }

        [JsonProperty("EnableLabelPrintFlag")]
        public bool EnableLabelPrintFlag
        {
            get => _enableLabelPrintFlag;
            set
            {
                _enableLabelPrintFlag = value;
                RaisePropertyChanged("EnableLabelPrintFlag");
                RaisePropertyChanged("IsPnPEnabledAndPermissionAvailable");
            }
        }

        [JsonIgnore]
        public bool IsNotHistoryChecklist
        {
            get => _isNotHistoryChecklist;
            set
            {
                _isNotHistoryChecklist = value;
                RaisePropertyChanged("IsNotHistoryChecklist");
                // IsPnPEnabled ends with an AND on this flag, so it is refreshed here too.
                RaisePropertyChanged("IsPnPEnabled");
            }
        }

        [JsonIgnore]
        public bool IsPrintLabelPermissionAvailble
        {
            get
            {
                // Compares the role held in global settings with the configured label-print role,
                // lowering both so case does not matter; a null or empty setting gives false
                // before the configured value is read. The backing field is overwritten on every
                // read.
                if (!string.IsNullOrEmpty(Common.Core.Settings.PnPRole) && Common.Core.Settings.PnPRole.ToLower() == AppConfig.ServiceConfig.PnPRole.ToLower())
                {
                    return _isPrintLabelPermissionAvailble = true;
                }
                else
                {
                    return _isPrintLabelPermissionAvailble = false;
                }
            }
        }

        /// <summary>
        /// Null means no compliance decision yet; IsYesNoPanelInChoiceYesNoTypeEnabled is disabled
        /// only by an explicit false.
        /// </summary>
        public bool? IsCompliant
        {
            get => _isCompliant;
            set
            {
                _isCompliant = value;
                RaisePropertyChanged("IsCompliant");
            }
        }

        [JsonIgnore]
        public string RecommendedOrder
        {
            get => _recommendedOrder;
            set
            {
                _recommendedOrder = value;
                RaisePropertyChanged("RecommendedOrder");
            }
        }

        [JsonIgnore]
        public bool IsAnswered
        {
            get => _isAnswered;
            set
            {
                _isAnswered = value;
                RaisePropertyChanged("IsAnswered");
            }
        }

        [JsonIgnore]
        public bool IsPlaceHolderVisible
        {
            get => _isPlaceHolderVisible;
            set
            {
                _isPlaceHolderVisible = value;
                RaisePropertyChanged("IsPlaceHolderVisible");
            }
        }
        [JsonIgnore]
        public bool TimePickerPlaceHolder
        {
            get => _timePickerPlaceHolder;
            set
            {
                _timePickerPlaceHolder = value;
                RaisePropertyChanged("TimePickerPlaceHolder");
            }
        }
        [JsonIgnore]
        public string DisplayTime
        {
            get => _displayTime;
            set
            {
                _displayTime = value;
                OnPropertyChanged("DisplayTime");
            }
        }

        [JsonIgnore]
        private string _displayDate;
        public string DisplayDate
        {
            get => _displayDate;
            set
            {
                _displayDate = value;
                OnPropertyChanged("DisplayDate");
            }
        }

        [JsonIgnore]
        private bool _isPhotoQuestionCleared;

        /// <summary>
        /// Both availability properties begin with !ActiveFlag, so changing it notifies each of
        /// them.
        /// </summary>
        public bool ActiveFlag
        {
            get => _activeFlag;
            set
            {
                SetProperty(ref _activeFlag, value);
                RaisePropertyChanged("IsQNAOptionAvailable");
                RaisePropertyChanged("IsQuestionNotAvailable");
            }
        }

        // server side json value that we send to server
        public bool? LocationActiveFlag
        {
            get => _locationActiveFlag;
            set
            {
                SetProperty(ref _locationActiveFlag, value);
                RaisePropertyChanged("IsQuestionNotAvailable");
            }
        }

        /// <summary>
        /// Reads and writes use different data. The getter computes availability from ActiveFlag
        /// and the two date rules, while the setter stores into IsQuestionNotAvailableServer.
        /// Because this property has no JsonIgnore, serialization sends the computed value and
        /// deserialization keeps the received value only in IsQuestionNotAvailableServer.
        /// </summary>
        public bool IsQuestionNotAvailable
        {
            get => !ActiveFlag && IsWithinQNAEnabledDateRage && IsQNAOnceOrAlways;
            set => IsQuestionNotAvailableServer = value;
        }

        [JsonIgnore]
        public bool IsQuestionNotAvailableServer { get; set; }

        [JsonIgnore]
        public bool IsQNAOnceOrAlways
        {
            get
            {
                // Returns false unless the location flag is exactly true; null counts as false.
                if (LocationActiveFlag == true)
                {
                    // First accepts the current time inside the location window, where a null
                    // bound is open. Example: start yesterday and end null gives true.
                    if ((LocationStartDate == null || DateTime.Now >= LocationStartDate)
                            && (LocationEndDate == null || DateTime.Now <= LocationEndDate))
                    {
                        return true;
                    }

                    // Outside that window the result is still true when the location window lies
                    // within the checklist's effective and expiration times. Example: location
                    // window from the 1st to the 10th, checklist from the 1st to the 31st, now the
                    // 15th: the first test fails, this one passes, result true.
                    return (LocationStartDate == null || LocationStartDate >= ChecklistEffectiveDateTime)
                            && (LocationEndDate == null || LocationEndDate <= ChecklistExpirationDateTime);
                }

                return false;
            }
        }

        [JsonIgnore]
        public bool IsWithinQNAEnabledDateRage
        {
            // Compares calendar dates only. When either bound is set, both comparisons use lifted
            // nullable operators, and a comparison with null yields false, so a window with only
            // one bound set returns false. Example: StartDate set and EndDate null gives false.
            // When both are null the question is always in range.
            get => (StartDate != null || EndDate != null) ?
                        (DateTime.Now.Date >= StartDate?.Date) && (DateTime.Now.Date <= EndDate?.Date) :
                        true;
        }

        /// <summary>
        /// Read by IsQNAOnceOrAlways to test whether the location window sits inside the checklist
        /// period.
        /// </summary>
        [JsonIgnore]
        public DateTime ChecklistEffectiveDateTime
        {
            get => _effectiveDateTime;
            set
            {
                _effectiveDateTime = value;
                RaisePropertyChanged("IsQuestionNotAvailable");
                RaisePropertyChanged("IsQNAOptionAvailable");
            }
        }
        /// <summary>
        /// Read only by IsQNAOnceOrAlways, as the upper limit for the location window.
        /// </summary>
        [JsonIgnore]
        public DateTime ChecklistExpirationDateTime
        {
            get => _expirationDateTime;
            set
            {
                _expirationDateTime = value;
                RaisePropertyChanged("IsQuestionNotAvailable");
            }
        }

        /// <summary>
        /// Read by IsWithinQNAEnabledDateRage, which both availability properties use; this setter
        /// notifies IsQNAOptionAvailable only.
        /// </summary>
        public DateTime? StartDate
        {
            get => _startDate;
            set
            {
                _startDate = value;
                RaisePropertyChanged("IsQNAOptionAvailable");
            }
        }

        public DateTime? EndDate
        {
            get => _endDate;
            set
            {
                _endDate = value;
                RaisePropertyChanged("IsQNAOptionAvailable");
            }
        }

        /// <summary>
        /// Read only by IsQNAOnceOrAlways, hence the single notification.
        /// </summary>
        public DateTime? LocationStartDate
        {
            get => _locationStartDate;
            set
            {
                _locationStartDate = value;
                RaisePropertyChanged("IsQuestionNotAvailable");
            }
        }

        public DateTime? LocationEndDate
        {
            get => _locationEndDate;
            set
            {
                _locationEndDate = value;
                RaisePropertyChanged("IsQuestionNotAvailable");
            }
        }

        [JsonIgnore]
        public bool? Button1StyleFlag
        {
            get => _button1StyleFlag;
            set
            {
                _button1StyleFlag = value;
                RaisePropertyChanged("Button1StyleFlag");
            }
        }

        [JsonIgnore]
        public bool? Button2StyleFlag
        {
            get => _button2StyleFlag;
            set
            {
                _button2StyleFlag = value;
                RaisePropertyChanged("Button2StyleFlag");
            }
        }

        [JsonIgnore]
        public bool? Button3StyleFlag
        {
            get => _button3StyleFlag;
            set
            {
                _button3StyleFlag = value;
                RaisePropertyChanged("Button3StyleFlag");
            }
        }

        [JsonIgnore]
        public QuestionResponseOption SelectedChoiceResponse
        {
            get => _selectedChoiceResponse;
            set
            {
                if (value != _selectedChoiceResponse)
                {
                    // A non-null value is always stored. Null is stored only when IsTriggerType is
                    // false and IsQuestionSelectedToClear is true. In every other case null is
                    // dropped. Example: a trigger parent whose responses include trigger types
                    // ignores a null from the picker.
                    if (value != null || IsTriggerType == false)
                    {
                        if (value != null || IsQuestionSelectedToClear)
                        {
                            _selectedChoiceResponse = value;
                        }
                    }
                    // Raised even when the value was dropped, so bound controls re-read and show
                    // the selection that was kept.
                    RaisePropertyChanged("SelectedChoiceResponse");
                }
            }
        }

        [JsonIgnore]
        public bool IsPnPEnabled
        {
            // Because && binds tighter than ||, this reads as: (a food other than the pictorial
            // default is chosen, or a selected food text other than the localized no-product text
            // is set) and the checklist is not history. Example: SelectedChoiceFood null with
            // SelectedFood equal to the no-product text gives false.
            get => (SelectedChoiceFood != null && SelectedChoiceFood.Id != FoodItem.DefaultFoodItemIDForPictorial ||
                   (SelectedFood != null && SelectedFood != AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE"))) && IsNotHistoryChecklist;
        }

        [JsonIgnore]
        public FoodItem SelectedChoiceFood
        {
            get
            {
                return _selectedChoiceFood;
            }

            set
            {
                if (value != _selectedChoiceFood)
                {
                    // Same storage rule as SelectedChoiceResponse: a non-null value is always
                    // kept, and null is kept only for a non-trigger question that is marked for
                    // clearing.
                    if (value != null || IsTriggerType == false)
                    {
                        if (value != null || IsQuestionSelectedToClear)
                        {
                            _selectedChoiceFood = value;
                        }
                    }
                    // These dependents all read SelectedChoiceFood, so each is refreshed even when
                    // a null was dropped.
                    RaisePropertyChanged("SelectedChoiceFood");
                    RaisePropertyChanged("IsYesNoPanelInChoiceYesNoTypeEnabled");
                    RaisePropertyChanged("IsYesNoChoiceInputTransparent");
                    RaisePropertyChanged("IsPnPEnabled");
                }
            }
        }

        public decimal? InventoryTextValue
        {
            get => _inventoryTextValue;
            set
            {
                _inventoryTextValue = value;
                RaisePropertyChanged("InventoryTextValue");
            }
        }

        [JsonIgnore]
        public decimal SelectedTemperature
        {
            get => _selectedTemperature;
            set
            {
                _selectedTemperature = value;
                RaisePropertyChanged("SelectedTemperature");
            }
        }

        [JsonIgnore]
   
        public int ClearQuestionIconSelector
        {
            get => _clearQuestionIconSelector;
            set
            {
                _clearQuestionIconSelector = value;
                RaisePropertyChanged("ClearQuestionIconSelector");
            }
        }

        /// <summary>
        /// Must be set to true before null is assigned to SelectedChoiceResponse or
        /// SelectedChoiceFood on a non-trigger question; otherwise the null is ignored.
        /// </summary>
        [JsonIgnore]
        public bool IsQuestionSelectedToClear
        {
            get => _isQuestionSelectedToClear;
            set
            {
                _isQuestionSelectedToClear = value;
                RaisePropertyChanged("IsQuestionSelectedToClear");
            }
        }

        public decimal? RangeLow
        {
            get => _rangeLow;
            set => SetProperty(ref _rangeLow, value);
        }

        public decimal? RangeHigh
        {
            get => _rangeHigh;
            set => SetProperty(ref _rangeHigh, value);
        }

        /// <summary>
        /// InitializeSliderValue removes a bound only when this flag is exactly true; null behaves
        /// as false.
        /// </summary>
        public bool? NoMinimum
        {
            get => _noMinimum;
            set => SetProperty(ref _noMinimum, value);
        }
        public bool? NoMaximum
        {
            get => _noMaximum;
            set => SetProperty(ref _noMaximum, value);
        }

        [JsonIgnore]
        public string SelectedFood
        {
            get => _selectedFood;
            set
            {
                _selectedFood = value;
                RaisePropertyChanged("SelectedFood");
                RaisePropertyChanged("IsPnPEnabled");
            }
        }

        [JsonIgnore]
        public bool IsBluetoothTemperature
        {
            get => _isBluetoothTemperature;
            set
            {
                _isBluetoothTemperature = value;
                RaisePropertyChanged("IsBluetoothTemperature");
            }
        }
        
        [JsonIgnore]
        public string SingleLineText
        {
            get => _singleLineText;
            set
            {
                _singleLineText = value;
                RaisePropertyChanged("SingleLineText");
            }
        }
        
        [JsonIgnore]
        public bool IsNoProductAvailable
        {
            get => _isNoProductAvailable;
            set
            {
                _isNoProductAvailable = value;
                RaisePropertyChanged("IsNoProductAvailable");
            }
        }

        [JsonIgnore]
        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                _isReadOnly = value;
                RaisePropertyChanged("IsReadOnly");
                // Dependent input-state notifications are raised only once a platform is set;
                // while CurrentPlatform is Unknown, only IsReadOnly itself is notified.
                if (CurrentPlatform != AppTargetPlatform.Unknown)
                {
                    // The yes/no types and the choice-yes/no type each refresh their own
                    // transparency and enabled properties; other question types get no extra
                    // notification.
                    if (QuestionType == "YesNo" ||
                        QuestionType == "AutoResponseComplianceYesNo" ||
                        QuestionType == "AutoResponsePreferredYesNo")
                    {
                        RaisePropertyChanged("IsYesNoInputTransparent");
                        RaisePropertyChanged("IsYesNoButtonEnabled");
                        return;
                    }
                    if (QuestionType == "ChoiceYesNo")
                    {
                        RaisePropertyChanged("IsYesNoChoiceInputTransparent");
                        RaisePropertyChanged("IsYesNoPanelInChoiceYesNoTypeEnabled");
                    }
                }
            }
        }

        [JsonIgnore]
        public bool IsChoiceYesNoReadOnly
        {
            get => _isChoiceYesNoReadOnly;
            set
            {
                _isChoiceYesNoReadOnly = value;
                RaisePropertyChanged("IsChoiceYesNoReadOnly");
            }
        }

        [JsonIgnore]
        public bool IsCommentSectionVisible
        {
            get => _isCommentSectionVisible;
            set
            {
                SetProperty(ref _isCommentSectionVisible, value);
                // The help icon is refreshed whenever the section opens or closes.
                RaisePropertyChanged("IsHelpIconVisible");
            }
        }
        
        [JsonIgnore]
        public bool IsPhotoButtonVisible
        {
            get
            {
                // Always visible when the question is neither read-only nor cleared. Otherwise,
                // only the listed types may show it, and only while
                // IsPhotoButtonVisibleForHistoryAutorespCheck is false; every other type hides it.
                if (IsReadOnly == true || IsPhotoQuestionCleared == true)
                {
                    switch (QuestionType)
                    {
                        case "AutoResponseComplianceYesNo":
                        case "Choice":
                        case "ChoiceYesNo":
                        case "AutoResponsePreferredYesNo":
                        case "YesNo":
                        case "Date and Time":
                            return _isPhotoButtonVisible = (IsPhotoButtonVisibleForHistoryAutorespCheck == true ? false : true);
                    }

                    return _isPhotoButtonVisible = false;
                }
                else
                {
                    return _isPhotoButtonVisible = true;
                }
            }
            // The getter writes its own result into the field, so a value assigned here lasts only
            // until the next read.
            set { SetProperty(ref _isPhotoButtonVisible, value); }
        }

        [JsonIgnore]
        public bool IsPhotoButtonVisibleForHistoryAutorespCheck
        {
            get => _isPhotoButtonVisibleForHistoryAutorespCheck;
            set => SetProperty(ref _isPhotoButtonVisibleForHistoryAutorespCheck, value);
        }

        /// <summary>
        /// Read by IsPhotoButtonVisible; this setter notifies only IsPhotoQuestionCleared.
        /// </summary>
        public bool IsPhotoQuestionCleared
        {
            get => _isPhotoQuestionCleared;
            set => SetProperty(ref _isPhotoQuestionCleared, value);
        }
      

        [JsonIgnore]
        public decimal SliderValue
        {
            // An unset backing value reads as 0.
            get => _sliderValue.GetValueOrDefault();
            set
            {
                SetProperty(ref _sliderValue, value);
            }
        }

        [JsonIgnore]
        public bool IsSliderDragged { get; set; }

        public void InitializeSliderValue()
        {
            // With no minimum, the slider uses a large negative bound; otherwise it uses RangeLow,
            // with null read as 0.
            decimal low = (NoMinimum == true) ? -99999999999999.98m : RangeLow.GetValueOrDefault();
            // With no maximum, a large positive bound; otherwise RangeHigh, or 1 when it is null.
            // Example: NoMinimum and NoMaximum both true gives a midpoint of 0, and RangeLow and
            // RangeHigh both null give 0 + 0.5 = 0.5.
            decimal high = (NoMaximum == true) ? 99999999999999.98m : RangeHigh ?? 1;
            
            
            // Midpoint computed as low/2 + high/2, so two values near the decimal limits never
            // overflow when added. Example: low 3, high 8 gives 1.5 + 4 = 5.5, which equals
            // (3 + 8) / 2. Decimal halves are exact, so no remainder correction is needed.
            SliderValue = (low / 2) + (high / 2);
        }

        [JsonIgnore]
        public string NumericalRangeValue
        {
            get => _numericalRangeValue;
            set
            {
                SetProperty(ref _numericalRangeValue, value);
                RaisePropertyChanged("IsSliderValueSet");
            }
        }

        [JsonIgnore]
        public bool IsSliderValueSet
        {
            // True while NumericalRangeValue is null or empty, and false once text is present;
            // NumericalRangeValue notifies it on each change.
            get => string.IsNullOrEmpty(NumericalRangeValue);
        }

        [JsonIgnore]
        public int Key { get; set; }

        [JsonIgnore]
        public string ChecklistInstanceId { get; set; }

        [JsonIgnore]
        public string LocalizedQuestionTrainingName { get; set; }
        [JsonIgnore]
        public string LocalizedQuestionTrainingDescription { get; set; }
        [JsonIgnore]
        public string LocalizedQuestionTrainingUrl { get; set; }
        public int QuestionTextId { get; set; }
        [JsonIgnore]
        
        public string HelpText { get; set; }
        public int? HelpTextId { get; set; }
        [JsonIgnore]
   
        public bool IsHelpTextAvailable => !string.IsNullOrEmpty(HelpText);
        /// <summary>
        /// Hidden whenever the comment section is open; otherwise shown when help text or a
        /// training id exists.
        /// </summary>
        [JsonIgnore]
    
        public bool IsHelpIconVisible => IsCommentSectionVisible == true ? false :
                                        IsHelpTextAvailable || IsTrainingAvailable;
        /// <summary>
        /// Falls back to ResponseText only when the first option has no Text but has a
        /// ResponseText; otherwise uses Text shortened by Button1TextLengthRestriction. A null or
        /// empty option list gives null, which hides the button.
        /// </summary>
        [JsonIgnore]
    
        public string Button1Text => ResponseOptions?.FirstOrDefault()?.Text == null && ResponseOptions?.FirstOrDefault()?.ResponseText != null
                                        ? ResponseOptions?.FirstOrDefault()?.ResponseText
                                        : Button1TextLengthRestriction(ResponseOptions?.FirstOrDefault()?.Text);

        /// <summary>
        /// Keeps the first 30 characters and appends an ellipsis, because Remove(Length - (Length -
        /// 30)) equals Remove(30). Example: a 42-character text becomes 30 characters plus "...",
        /// 33 in all. Null, blank or text of 30 characters or fewer is returned unchanged.
        /// </summary>
        string Button1TextLengthRestriction(string responseText)
        {
            int maxTextLength = 30;
            string appendText = responseText;
            if (!string.IsNullOrWhiteSpace(appendText) && appendText.Length > maxTextLength)
            {
                appendText =
                   appendText.Remove(appendText.Length - (appendText.Length - maxTextLength));
                appendText += "...";
                return appendText;
            }
            else
            {
                return appendText;
            }
        }

        [JsonIgnore]
        public string Button2Text
        {
            get
            {
                // Same Text-then-ResponseText choice as the first button, applied to the second
                // option but without the length limit; fewer than two options give null.
                if (ResponseOptions != null && ResponseOptions.Count > 1)
                {
                    if (ResponseOptions[1].Text == null && ResponseOptions[1].ResponseText != null)
                    {
                        return ResponseOptions[1].ResponseText;
                    }
                    else
                    {
                        return ResponseOptions[1].Text;
                    }
                }
                else
                    return null;
            }
        }
        [JsonIgnore]
        public string Button3Text
        {
            get
            {
                // Same choice again on the third option; fewer than three options give null.
                if (ResponseOptions != null && ResponseOptions.Count > 2)
                {
                    if (ResponseOptions[2].Text == null && ResponseOptions[2].ResponseText != null)
                    {
                        return ResponseOptions[2].ResponseText;
                    }
                    else
                    {
                        return ResponseOptions[2].Text;
                    }
                }
                else
                    return null;
            }
        }

        private bool? _isReccomendedOnHand;

        /// <summary>
        /// Each button is shown only when its text is non-empty.
        /// </summary>
        [JsonIgnore]
        public bool IsButton2Visible => !string.IsNullOrEmpty(Button2Text);
        [JsonIgnore]
        public bool IsButton3Visible => !string.IsNullOrEmpty(Button3Text);
        [JsonIgnore]
        public bool IsButton1Visible => !string.IsNullOrEmpty(Button1Text);
        [JsonIgnore]
        public bool? IsReccomendedOnHand
        {
            get
            {
                // With two or more options, the result compares the stored flag with whether the
                // second option's ResponseText, parsed as an integer, is at least
                // RecommendedOnHandText. int.Parse throws when either string is null or not an
                // integer. Example: stored true, response 12 and recommended 10 gives true; stored
                // null gives false, since null == true is false. A null ResponseText yields null,
                // and with fewer than two options the stored value is returned.
                if (ResponseOptions != null && ResponseOptions.Count > 1)
                {
                    if (ResponseOptions[1].ResponseText != null)
                        return (_isReccomendedOnHand == (int.Parse(ResponseOptions[1].ResponseText) >= int.Parse(RecommendedOnHandText)));
                    return null;
                }

                return _isReccomendedOnHand;
            }
            set
            {
                _isReccomendedOnHand = value;
                RaisePropertyChanged("IsReccomendedOnHand");
            }
        }

        private ComplianceEnum compliance;
        public ComplianceEnum Compliance
        {
            get => compliance;
            set => SetProperty(ref this.compliance, value);
        }

        [JsonIgnore]
        public string TakeTemperatureText => AppConfig.Translate.GetValue("CHECKLIST_BTN_TAKETEMPERATURE");
        [JsonIgnore]
        public string TakePhotoText
        {
            get
            {
                // Reads the combined requirement, so the required or optional label follows
                // whichever of the question and response requirements wins; NotRequired gives an
                // empty string.
                if (QuestionAndResponPhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.RequiredToSave.ToString()))
                {
                    return AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_REQUIRED");
                }

                if (QuestionAndResponPhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.OptionalToSave.ToString()))
                {
                    return AppConfig.Translate.GetValue("QUESTION_BTN_TAKEPHOTO_OPTIONAL");
                }

                return string.Empty;
            }
        }

        private string photoLocalPath;
        [JsonIgnore]
        public string PhotoLocalPath
        {
            get => photoLocalPath;
            set
            {
                // The three photo flags below all read this path, so each is refreshed with it.
                photoLocalPath = value;
                RaisePropertyChanged("PhotoLocalPath");
                RaisePropertyChanged("IsPhotoTaken");
                RaisePropertyChanged("ShouldLoadPhotoFromLocal");
                RaisePropertyChanged("ShouldLoadPhotoFromBlob");
            }
        }
        [JsonIgnore]
        public bool IsPhotoTaken => !string.IsNullOrEmpty(PhotoLocalPath);
        [JsonIgnore]
        public bool ShouldLoadPhotoFromLocal => !string.IsNullOrEmpty(PhotoLocalPath) && !photoLocalPath.StartsWith("download://", StringComparison.OrdinalIgnoreCase);
        [JsonIgnore]
        public bool ShouldLoadPhotoFromBlob => !string.IsNullOrEmpty(PhotoLocalPath) && photoLocalPath.StartsWith("download://", StringComparison.OrdinalIgnoreCase);
        private bool _isTakePhotoButtonEnabled;
        [JsonIgnore]
        public bool IsTakePhotoButtonEnabled
        {
            get => _isTakePhotoButtonEnabled;
            set
            {
                _isTakePhotoButtonEnabled = value;
                RaisePropertyChanged("IsTakePhotoButtonEnabled");
                RaisePropertyChanged("QuestionAndResponPhotoRequirement");
            }
        }
        [JsonIgnore]
        public string ChoiceSelectHeader => AppConfig.Translate.GetValue("CHECKLIST_CHOICE_SELECT_HEADER");

        [JsonIgnore]
        public bool IsYesNoPanelInChoiceYesNoTypeEnabled
        {
            get
            {
                // Disabled when no food is chosen, when the pictorial default food is chosen, when
                // IsCompliant is explicitly false, or when read-only; a null IsCompliant does not
                // disable it.
                if (SelectedChoiceFood == null || SelectedChoiceFood.Id == FoodItem.DefaultFoodItemIDForPictorial || (IsCompliant.HasValue && !IsCompliant.Value) || IsReadOnly)
                {
                    return false;
                }
                return true;
            }
        }

        [JsonIgnore]
        public bool IsYesNoChoiceInputTransparent
        {
            get
            {
                // With a food chosen the value equals IsReadOnly; with none chosen it is the
                // inverse, so an editable question without a food returns true.
                if (SelectedChoiceFood != null)
                {
                    return IsReadOnly;
                }
                else
                {
                    return !IsReadOnly;
                }
            }
        }

        [JsonIgnore]
        public bool IsYesNoInputTransparent => IsReadOnly;

        [JsonIgnore]
        public bool IsYesNoButtonEnabled => !IsReadOnly;

        /// <summary>
        /// Read by the IsReadOnly setter; leaving it Unknown suppresses that setter's dependent
        /// notifications.
        /// </summary>
        [JsonIgnore]
        public AppTargetPlatform CurrentPlatform { get; set; }

        [JsonIgnore]
        public bool IsTrainingAvailable => TrainingId.HasValue;

        [JsonIgnore]
        public DateTime SaveTemperatureQuestionTime { get; set; }

        [JsonIgnore]
        public string ResponsePhotoRequirement
        {
            get => _responsePhotoRequirement;
            set
            {
                // Feeds the combined requirement and the photo label, so both are refreshed here.
                SetProperty(ref _responsePhotoRequirement, value);
                RaisePropertyChanged("QuestionAndResponPhotoRequirement");
                RaisePropertyChanged("TakePhotoText");
            }
        }
        
        [JsonIgnore]
        public string QuestionAndResponPhotoRequirement
        {
            get
            {
                // The question-level requirement wins when it is set and is RequiredToSave, or
                // when the response-level one is NotRequired; otherwise the response-level value
                // is used. Example: question OptionalToSave with response RequiredToSave gives
                // RequiredToSave, and a null question requirement gives the response value, which
                // is NotRequired by default.
                return PhotoRequirement != null && (PhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.RequiredToSave.ToString()) || _responsePhotoRequirement.Equals(RalmeMex.Common.PhotoRequirement.NotRequired.ToString())) ? PhotoRequirement : _responsePhotoRequirement;
            }
        }

        // server side json value that we send to server
        public decimal? EnteredTempValue { get; set; }

        [JsonIgnore]
        public string DateAndTimeGridSelector
        {
            get
            {
                // Null gives an empty string; otherwise the number as text, such as 2 giving "2".
                if (DateAndTimeFormat == null)
                {
                    return string.Empty;
                }
                return DateAndTimeFormat.ToString();
            }
        }

        [JsonIgnore]
        public bool IsQNAOptionAvailable
        {
            get
            {
                // True only for an inactive question inside its date window when the user role in
                // global settings equals the description of the Admin role, compared with case.
                return !ActiveFlag && Common.Core.Settings.UserRole == Bratero.CustomerAuditApplication.Enum.ChecklistRole.Admin.GetDescription() && IsWithinQNAEnabledDateRage;
            }
        }

        /// <summary>
        /// Flag is used to check whether Batch and Quantity grid must be visible or not.
        /// Batch and Quantity can visible for only one response consider record.
        /// </summary>
        [JsonIgnore]
        public bool IsVisibleBatchFlowResponse
        {
            get
            {
                // True when any response has a WorkflowId above zero; a null WorkflowId counts as
                // 0, and a null or empty list gives false.
                return QuestionResponses == null || QuestionResponses.Count <= 0 ? false : QuestionResponses.Any(qr => qr.WorkflowId.GetValueOrDefault() > 0);
            }
        }

        private string _batchNo;
        [JsonIgnore]
        public string BatchNo
        {
            get => _batchNo;
            set
            {
                _batchNo = value;
                RaisePropertyChanged("BatchNo");
                RaisePropertyChanged("IsVisibleBatchFlowResponse");
            }
        }
        private int? _batchQuantity;
        [JsonIgnore]
        public int? BatchQuantity
        {
            get => _batchQuantity;
            set
            {
                _batchQuantity = value;
                RaisePropertyChanged("BatchQuantity");
            }
        }

        [JsonIgnore]
        public string ProductText { get; set; }

        [JsonIgnore]
        public string TestOilText => AppConfig.Translate.GetValue("CHECKLIST_BTN_TEST_OIL");

        /// <summary>
        /// Selected value for TPM question.
        /// </summary>
        [JsonIgnore]
        public decimal SelectedTPMValue
        {
            get => _selectedTPMValue;
            set
            {
                _selectedTPMValue = value;
                RaisePropertyChanged("SelectedTPMValue");
            }
        }

        [JsonIgnore]
        public bool IsBluetoothTPMValue
        {
            get => _isBluetoothTPMValue;
            set
            {
                _isBluetoothTPMValue = value;
                RaisePropertyChanged("IsBluetoothTPMValue");
            }
        }

        private bool _textFocused;
        /// <summary>
        /// TextFocused and DataWedgeEnabled have no JsonIgnore, so they are written to JSON along
        /// with the server fields.
        /// </summary>
        public bool TextFocused
        {
            get => _textFocused;
            set
            {
                _textFocused = value;
                RaisePropertyChanged("TextFocused");
            }
        }

        private bool _dataWedgeEnabled;
        public bool DataWedgeEnabled
        {
            get => _dataWedgeEnabled;
            set
            {
                _dataWedgeEnabled = value;
                RaisePropertyChanged("DataWedgeEnabled");
            }
        }

        ///// <summary>
        ///// Return a boolean value 
        ///// if parent has a child
        ///// </summary>
        [JsonIgnore]
        public bool IsParentHasChild => QuestionResponses == null || QuestionResponses.Count <= 0 ? false : QuestionResponses.Any(qr=>qr.IsTriggerType);

        /// <summary>
        ///  When the IsTriggerQuestion is true, if the Parent has a child, this type return true.  
        ///  When the IsChild = 1,  and If it is the last child, it returns false. 
        ///  But when it is not the last child returns true. So we should show the divider for the element.
        /// </summary>
        [JsonIgnore]
        public bool IsTriggerType
        {
            get
            {
                // IsChild is consulted only when IsTriggerQuestion is false, and a question that
                // is neither trigger nor child returns false.
                if(IsTriggerQuestion)
                {
                    return IsParentHasChild;
                }

                if (IsChild && IsLastChild)
                {
                    return false;
                }
                
                return IsChild;
            }
        }

        [JsonIgnore]
        public bool IsLastChild { get; set; }

        [JsonIgnore]
        public bool IsChildType => IsChild;

        [JsonIgnore]
        public bool NotTriggerquestion
        {
            get
            {
                // True only for a child that is not itself a trigger question; plain questions and
                // every trigger question return false.
                if(!IsChild && !IsTriggerQuestion)
                {
                    return false;
                }
                if(IsTriggerQuestion)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The JsonIgnore on its field does not cover this public property, so it is serialized
        /// under its own name; it starts as true.
        /// </summary>
        public bool IsTempButtonEnabled {
            get => _isTempButtonEnabled;
            set
            {
                SetProperty(ref _isTempButtonEnabled, value);
            }
        }
   
        [JsonProperty("IsChild")]
        public bool IsChild { get; set; }

        [JsonProperty("IsTriggerQuestion")]
        public bool IsTriggerQuestion { get; set; }

        [JsonProperty("TriggerQuestionID")]
        public int? TriggerQuestionID { get; set; }

        /*
         * #Bug 241130: Data: Question structure will have translations broken into array even thought structure says otherwise.
         * #Reason: Question is using single language conventions while other elements are using Localized approach for storing data.
         * */
        #region Old Json Format

        // used only for maintaining format for checklist submission
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("QuestionText")]
        public List<LocalizedText> QuestionTexts { get; set; }
        // used only for maintaining format for checklist submission
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("QuestionTrainingNameText")]
        public List<LocalizedText> QuestionTrainingNameText { get; set; }
        // used only for maintaining format for checklist submission
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("QuestionTrainingDescriptionText")]
        public List<LocalizedText> QuestionTrainingDescriptionText { get; set; }
        // used only for maintaining format for checklist submission
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("QuestionTrainingUrls")]
        public List<LocalizedText> QuestionTrainingUrls { get; set; }
        // used only for maintaining format for checklist submission
        [Obsolete("used only for maintaining format for checklist submission.")]
        [JsonProperty("QuestionHelpText")]
        public List<LocalizedText> QuestionHelpText { get; set; }

        #endregion
    }

}
