/*
 * Binds the settings screen to values kept in Settings. OnLoadInitializations writes the backing
 * fields directly and raises change notifications, so the setters' side effects do not run while
 * the screen is filled. A change made afterwards through a setter stores the value at once.
 * Depending on the setting, it also raises TemperatureScaleChanged for the page, registers the
 * chosen thermometer's Bluetooth service, or starts ChangeLanguage. ChangeLanguage applies the
 * language through the login service, reloads its texts and restarts the home page of the user's
 * role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Enum.Extensions;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Ioc;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Settings screen: app language, temperature scale and the Bluetooth thermometer in use. Each
    /// choice is stored in Settings as soon as it is made.
    /// </summary>
    public class SettingsViewModel : BaseViewModel, ISettingsViewModel
    {
        private readonly ILanguageService _languageService;
        private readonly ILoginService _loginService;
        private List<LocalizedAppConstantLanguage> _languageList;
        private LocalizedAppConstantLanguage _selectedLanguage;
        private List<Entities.BluetoothDevices> _bluetoothDevices;
        private Entities.BluetoothDevices _selectedBluetoothDevice;
        private bool _isCelsius;

        public event EventHandler TemperatureScaleChanged;

        public event EventHandler BluetoothPickerFocusChanged;

        public SettingsViewModel(INavigationServiceExtension navigationService, ILanguageService languageService, ILoginService loginService) : base()
        {
            NavigationService = navigationService;
            _languageService = languageService;
            _loginService = loginService;
            // Appearing reports the page's startup as finished to the inherited performance
            // metrics service. Disappearing clears the busy indicator.
            OnAppearingCommand = new DelegateCommand(() => _navigationPerformanceMetricsService.PageInitFinished("SettingsPage"));
            OnDisappearingCommand = new DelegateCommand(() => IsActivityInProgress = false);
        }

        public DelegateCommand OnAppearingCommand { get; set; }

        public DelegateCommand OnDisappearingCommand { get; set; }

        /// <summary>
        /// Tapping the thermometer row asks the page to open its picker.
        /// </summary>
        public DelegateCommand BluetoothProbeTappedCommand => new DelegateCommand(() => BluetoothPickerFocusChanged?.Invoke(this, EventArgs.Empty));

        public List<LocalizedAppConstantLanguage> LanguageList
        {
            get => _languageList;
            set => SetProperty(ref _languageList, value);
        }

        /// <summary>
        /// A new language is applied, its texts are loaded and the home page is rebuilt in it.
        /// </summary>
        public LocalizedAppConstantLanguage SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                // The same instance does nothing, so a binding that writes back the current value
                // does not reload the language.
                if (_selectedLanguage == value)
                {
                    return;
                }
                // A null old value means the picker is being filled during loading, not changed by
                // the user. Going from null to A only stores A; going from A to B calls
                // ChangeLanguage(B).
                var isUserChange = _selectedLanguage != null;
                SetProperty(ref _selectedLanguage, value);
                if (isUserChange && value != null)
                {
                    ChangeLanguage(value);
                }
            }
        }

        public List<Entities.BluetoothDevices> BluetoothDevices
        {
            get => _bluetoothDevices;
            set => SetProperty(ref _bluetoothDevices, value);
        }

        /// <summary>
        /// Choosing another thermometer family stores it and registers the matching Bluetooth
        /// service.
        /// </summary>
        public Entities.BluetoothDevices SelectedBluetoothDevice
        {
            get => _selectedBluetoothDevice;
            set
            {
                SetProperty(ref _selectedBluetoothDevice, value);
                // Only a family different from the stored one is written. Picking the thermometer
                // already in use stores nothing and registers nothing again.
                if (value != null && value.FamilyName != Settings.BluetoothDevice)
                {
                    Settings.BluetoothDevice = value.FamilyName;
                    Settings.Container.Resolve<ViewModelLocator>().RegisterBluetoothDevice();
                }
            }
        }

        public bool IsCelsius
        {
            get => _isCelsius;
            set
            {
                // SetProperty returns true only when the value changed. Setting the same scale
                // neither marks the scale as chosen by the user nor raises the event.
                if (SetProperty(ref _isCelsius, value))
                {
                    // true stores Celsius and false stores Fahrenheit.
                    Settings.SelectedTemperatureScale = value ? AppConfig.TemperatureMeasurementUnits.Celsius : AppConfig.TemperatureMeasurementUnits.Fahrenheit;
                    Settings.UserSetTemperatureScale = true;
                    TemperatureScaleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Reads the stored choices into the screen without applying them again.
        /// </summary>
        public async void OnLoadInitializations()
        {
            try
            {
                // Writing the field, not the property, keeps loading from setting
                // UserSetTemperatureScale or raising TemperatureScaleChanged.
                _isCelsius = Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Celsius;
                RaisePropertyChanged(nameof(IsCelsius));

                BluetoothDevices = MGMDatabase.DbConnection.Table<Entities.BluetoothDevices>().ToList();
                // When no device matches the stored family the selection is null. The setter is
                // skipped, so Settings is left as it is.
                _selectedBluetoothDevice = BluetoothDevices.FirstOrDefault(x => x.FamilyName == Settings.BluetoothDevice);
                RaisePropertyChanged(nameof(SelectedBluetoothDevice));

                // Clearing the field first means any value the picker pushes while the list is
                // replaced counts as a non-user change and does not call ChangeLanguage.
                _selectedLanguage = null;
                LanguageList = await _languageService.FetchActiveLanguages();
                // A null list, or a stored code with no match, leaves the selection null.
                _selectedLanguage = LanguageList?.FirstOrDefault(x => x.LanguageCode == AppConfig.SelectedLanguageCode);
                RaisePropertyChanged(nameof(SelectedLanguage));
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitializations));
            }
        }

        /// <summary>
        /// Starts the home page of the signed-in role again, as the first page of a new stack.
        /// </summary>
        public async Task NavigateToHomePage()
        {
            // Any role other than the manager role's description opens the associate home page.
            var pageToNavigateTo = Settings.UserRole == ChecklistRole.Manager.GetDescription() ? "ManagerHomePage" : "AssociateHomePage";
            // A path beginning with "/" is absolute in Prism, so the whole navigation stack is
            // replaced by a new one.
            await NavigationService.NavigateAsync("/NavigationPage/" + pageToNavigateTo, false);
        }

        /// <summary>
        /// Removes the first temperature or oil-monitoring page from the stack, so one built for
        /// the old thermometer is not shown again.
        /// </summary>
        public void RemoveTemperaturePageOnPyrometerSettingsChange()
        {
            try
            {
                // When the main page is not a NavigationPage, navigation is null and nothing is
                // removed.
                var navigation = (Application.Current.MainPage as NavigationPage)?.CurrentPage?.Navigation;
                // Pages are matched by type name, and only the first match is removed.
                var page = navigation?.NavigationStack.FirstOrDefault(p => p.GetType().Name == Constants.TemperaturePage || p.GetType().Name == Constants.OilMonitoringPage);
                if (page != null)
                {
                    navigation.RemovePage(page);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(RemoveTemperaturePageOnPyrometerSettingsChange));
            }
        }

        /// <summary>
        /// The setter cannot await, so this runs on its own. Every exception is caught and logged
        /// here, because none could reach a caller.
        /// </summary>
        private async void ChangeLanguage(LocalizedAppConstantLanguage language)
        {
            try
            {
                IsActivityInProgress = true;
                // All later steps run only when the login service accepts the code. Otherwise
                // nothing is stored and no navigation happens.
                if (_loginService.AssignSelectedLanguageConfig(language.LanguageCode))
                {
                    Settings.SelectedCulture = language.LanguageCode;
                    language.LastSelectedDateTime = DateTime.Now;
                    // Clears the menu items held by the base class, so none built with the old
                    // language's texts remain.
                    menuItems.Clear();
                    await _languageService.UpdateStaticResourcesForLanguage(language.LanguageCode);
                    await NavigateToHomePage();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(ChangeLanguage));
            }
            finally
            {
                // The busy indicator is cleared on every path, including a rejected code or an
                // exception.
                IsActivityInProgress = false;
            }
        }
    }
}
