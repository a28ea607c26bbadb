/*
 * Declares an oil-monitoring view model around a TPM reading for a ChecklistQuestion, held both as
 * text and as a nullable decimal. It has flags for Bluetooth or manual entry, plus Bluetooth
 * discovery, reading, saving, clearing and disconnecting. Gauge bounds are non-nullable and
 * read-only, while compliance and preferred bounds are nullable and settable, so either side may
 * be absent.
 */
using System;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IOilMonitoringViewModel : IViewModelBase
    {
        ChecklistQuestion SelectedChecklistQuestion { get; set; }
        string TPMStringValue { get; set; }
        decimal? TPMDecimalValue { get; set; }
        decimal GaugeLowValue { get; }
        decimal GaugeHighValue { get; }
        decimal? ComplianceLowValue { get; set; }
        decimal? ComplianceHighValue { get; set; }
        decimal? PreferredLowValue { get; set; }
        decimal? PreferredHighValue { get; set; }
        bool IsBluetoothValue { get; set; }
        bool IsManualValue { get; set; }
        bool IsBluetoothConnected { get; set; }
        event EventHandler SetupTPMRangeHandler;
        Task OnLoadInitializations(ChecklistQuestion _temperatureQuestion);
        Task CheckForDevices();
        Task GetBluetoothTPMValue();
        Task SaveTPMValue();
        void UnsubscribeEvents();
        void ClearTPMValue();
        void SetFirstQuestion(ChecklistQuestion nextQuestion);
        Task DisconnectBluetoothDevice();
    }
}
