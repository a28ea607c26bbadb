/*
 * Code-behind for a settings page that hands most work to an ISettingsViewModel taken from
 * BindingContext. On appearing it runs the view model's load and appearing steps and subscribes to
 * its Bluetooth picker focus event. On Android it also preselects the stored Bluetooth device. On
 * disappearing it unsubscribes and runs the disappearing command. When the event fires, the
 * platform's probe picker is opened and the view model drops the temperature page.
 */
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using Bratero.CustomerAuditApplication;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage
    {
        /// <summary>
        /// Re-read from BindingContext in OnAppearing and OnDisappearing; null until the page first
        /// appears.
        /// </summary>
        ISettingsViewModel viewModel;
        public SettingsPage()
        {
            InitializeComponent();
        }

        private void SettingsPage_BlueToothPickerChanged(object sender, EventArgs e)
        {
            // Android uses the dialog-style picker and other platforms the inline one; enabling
            // and then focusing opens it for a choice.
            if (Device.RuntimePlatform == Device.Android)
            {
                bluetoothProbeDialogPicker.IsEnabled = true;
                bluetoothProbeDialogPicker.Focus();
            }
            else
            {
                bluetoothProbePicker.IsEnabled = true;
                bluetoothProbePicker.Focus();
            }
            viewModel.RemoveTemperaturePageOnPyrometerSettingsChange();
        }
        /// <summary>
        ///  discards the Temperature page incase the user changes the pyrometer type settings                      
        /// </summary>
        private void RemoveTemperaturePageOnPyrometerChange()
        {

            try
            {
                // ToList takes a snapshot so removing a page does not alter the collection being
                // enumerated; the breaks mean at most one page, the first matching either name, is
                // removed.
                foreach (var page in Navigation.NavigationStack.ToList())
                {
                    if (page.GetType().Name != null && page.GetType().Name.Equals(Constants.TemperaturePage))
                    {
                        ((NavigationPage)Application.Current.MainPage).CurrentPage.Navigation.RemovePage(page);
                        break;
                    }
                    else if (page.GetType().Name != null && page.GetType().Name.Equals(Constants.OilMonitoringPage))
                    {
                        ((NavigationPage)Application.Current.MainPage).CurrentPage.Navigation.RemovePage(page);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(RemoveTemperaturePageOnPyrometerChange));
            }
        }

        protected override void OnAppearing()
        {
            viewModel = (ISettingsViewModel)BindingContext;
            viewModel?.OnLoadInitializations();
            viewModel?.OnAppearingCommand.Execute();
            if (viewModel != null)
            {
                // Paired with the removal in OnDisappearing so repeated appearances do not stack
                // handlers.
                viewModel.BluetoothPickerFocusChanged += SettingsPage_BlueToothPickerChanged;
            }
            bluetoothProbeDialogPicker.Unfocus();
            SetSelectedItemDroid();
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            viewModel = (ISettingsViewModel)BindingContext;
            if (viewModel != null)
            {
                viewModel.BluetoothPickerFocusChanged -= SettingsPage_BlueToothPickerChanged;
                viewModel?.OnDisappearingCommand.Execute();
            }
            base.OnDisappearing();
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            languageDialogPicker.Focus();
        }
        /// <summary>
        /// Sets selected item for Bluetooth probe spinner - Android
        /// </summary>
        private void SetSelectedItemDroid()
        {
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // The cast assumes the concrete SettingsViewModel; any other BindingContext
                    // type throws and is logged.
                    SettingsViewModel settingsViewModel = (SettingsViewModel)BindingContext;
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // Every stored device is checked with no break, so if several share the
                        // saved family name the last one wins; with no match the previous
                        // selection stays.
                        foreach (var item in MGMDatabase.DbConnection.Table<Entities.BluetoothDevices>().ToList())
                        {
                            if (Settings.BluetoothDevice == item.FamilyName.ToString())
                            {
                                settingsViewModel.SelectedBluetoothDevice = item;
                            }
                        }

                        // Set on the picker explicitly so the Android dialog picker shows the
                        // matched device.
                        bluetoothProbeDialogPicker.SelectedItem = settingsViewModel.SelectedBluetoothDevice;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SetSelectedItemDroid));
            }
        }
    }
}
