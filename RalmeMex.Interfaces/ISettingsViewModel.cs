/*
 * Settings view model with appearing and disappearing commands, home navigation, and events for
 * temperature scale and Bluetooth picker focus changes.
 */
using RalmeMex.Interfaces.ViewModels;
using Prism.Commands;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    public interface ISettingsViewModel : IViewModelBase
    {
        void OnLoadInitializations();

        DelegateCommand OnAppearingCommand { get; set; }

        DelegateCommand OnDisappearingCommand { get; set; }

        Task NavigateToHomePage();

        event System.EventHandler TemperatureScaleChanged;

        event System.EventHandler BluetoothPickerFocusChanged;

        /// <summary>
        /// Removes a temperature page after the pyrometer settings change.
        /// </summary>
        void RemoveTemperaturePageOnPyrometerSettingsChange();
    }
}
