/*
 * Declares the temperature view model. A ChecklistQuestion and FoodItem are selected, and a
 * temperature is held as SelectedTemperature or as a Bluetooth reading in both text and decimal
 * form; SaveFoodItemTemperature then stores it. Gauge bounds are non-nullable doubles, while
 * compliance, per-food-item compliance and preferred bounds are nullable, so any side may be
 * missing. SetupTemptRange lets subscribers hook range setup.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface ITemperatureViewModel : IViewModelBase
    {
        ChecklistQuestion SelectedChecklistQuestion { get; set; }
        ChecklistQuestion CurrentQuestion { get; set; }
        List<FoodItem> FoodItems { get; set; }
        FoodItem SelectedFoodItem { get; set; }
        /// <summary>
        /// Temperatures are nullable decimals while gauge and range bounds are doubles, and C# has
        /// no implicit conversion between decimal and double, so comparing them needs an explicit
        /// cast.
        /// </summary>
        decimal? SelectedTemperature { get; set; }
        double GaugeLowTemp { get; set; }
        double GaugeHighTemp { get; set; }
        double? ComplianceLowTemp { get; set; }
        double? ComplianceHighTemp { get; set; }
        bool IsBluetoothConnected { get; set; }
        string BluetoothTemperature { get; set; }
        decimal? BluetoothTemperatureDecimal { get; set; }
        bool IsBluetoothTemperatureSet { get; set; }
        bool IsTemperatureSet { get; set; }
        double? SelectedFoodItemComplianceLowTemp { get; set; }
        double? SelectedFoodItemComplianceHighTemp { get; set; }
        void ShowTemperatureDetailsIfApplicable();
        Task SaveFoodItemTemperature();
        Task OnLoadInitializations(ChecklistQuestion _temperatureQuestion);
        void UnsubscribeEvents();
        void ClearTemperature();
        bool IsProgressBarVisible { get; set; }
        /// <summary>
        /// Auto-advance progress is driven by a question plus two settable ints,
        /// AutoAdvanceRunLength and AutoAdvanceRunLocation.
        /// </summary>
        void UpdateAutoAdvanceProgress(ChecklistQuestion question);
        Task CheckForDevices();
        void SetFirstQuestion(ChecklistQuestion nextQuestion);
        void SetNextQuestion(ChecklistQuestion nextQuestion);
        Task GetBluetoothTemp();
        double? PreferredLowTemp { get; set; }
        double? PreferredHighTemp { get; set; }
        int AutoAdvanceRunLength { get; set; }
        int AutoAdvanceRunLocation { get; set; }
        event EventHandler SetupTemptRange;
        bool CheckEventhandler { get; set; }
        Task ReconnectBluetoothdeviceAsync();
    }
}
