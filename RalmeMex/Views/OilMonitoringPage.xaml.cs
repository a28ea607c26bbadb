/*
 * Code-behind for a page that shows a TPM gauge control and two numeric entries, all driven by an
 * IOilMonitoringViewModel set as BindingContext. Two bindable properties mirror the view model's
 * selected question and TPM value, and a change to the value is pushed into tpmControlItem.
 * OnAppearing subscribes to the view model's range-setup event, which copies gauge, compliance and
 * preferred bounds onto the control on the main thread. OnDisappearing removes that handler and
 * queues a Bluetooth disconnect, so every appearance is paired with one subscription and one
 * removal.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Navigation;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OilMonitoringPage : BaseContentPage, IPageInitializer
    {
        public static readonly BindableProperty TPMQuestionProperty =
            BindableProperty.Create(nameof(TPMQuestion), typeof(ChecklistQuestion), typeof(OilMonitoringPage), null);
        public static readonly BindableProperty TPMValueProperty =
            BindableProperty.Create(nameof(TPMValue), typeof(decimal?), typeof(OilMonitoringPage), null, propertyChanged: OnTPMValueChanged);

        public OilMonitoringPage()
        {
            InitializeComponent();
            SetBinding(TPMQuestionProperty, new Binding(nameof(IOilMonitoringViewModel.SelectedChecklistQuestion)));
            SetBinding(TPMValueProperty, new Binding(nameof(IOilMonitoringViewModel.TPMDecimalValue)));
            var culture = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);
            // On Android, a culture whose currency decimal separator is a comma, or the "ar"
            // culture, gets the Telephone keyboard, and the early return skips the iOS and Numeric
            // branches below.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (culture.NumberFormat.CurrencyDecimalSeparator == "," || culture.Name == "ar")
                {
                    customTPMEntry.Keyboard = Keyboard.Telephone;
                    customTemperatureEntry.Keyboard = Keyboard.Telephone;
                    return;
                }
            }
            if (Device.RuntimePlatform == Device.iOS && Device.Idiom == TargetIdiom.Phone)
            {
                customTPMEntry.Keyboard = Keyboard.Plain;
                customTemperatureEntry.Keyboard = Keyboard.Plain;
            }
            else
            {
                customTPMEntry.Keyboard = Keyboard.Numeric;
                customTemperatureEntry.Keyboard = Keyboard.Numeric;
            }
        }

        public void Initialize(object parameter)
        {
            // Throws InvalidCastException if BindingContext is not an IOilMonitoringViewModel or
            // if parameter is not a ChecklistQuestion.
            var viewModel = (IOilMonitoringViewModel)BindingContext;
            viewModel.SetFirstQuestion((ChecklistQuestion)parameter);
        }
        public void ContinueWith(object parameter)
        {
            System.Console.WriteLine("ContinueWith Total Polar Materials Code Behind");
        }

        public ChecklistQuestion TPMQuestion
        {
            get { return (ChecklistQuestion)GetValue(TPMQuestionProperty); }
            set { SetValue(TPMQuestionProperty, value); }
        }

        public decimal? TPMValue
        {
            get { return (decimal?)GetValue(TPMValueProperty); }
            set { SetValue(TPMValueProperty, value); }
        }
        private static void OnTPMValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var tpmVal = newValue as decimal?;
            // A null value is ignored, so the control keeps the last non-null TPM value when the
            // view model clears it.
            if (tpmVal.HasValue)
            {
                ((bindable as OilMonitoringPage).tpmControlItem).TPMValue = tpmVal.Value;
            }
        }

        protected override void OnAppearing()
        {
            // Bindings are re-applied each time the page appears, resolved against whatever
            // BindingContext is current then.
            SetBinding(TPMQuestionProperty, new Binding(nameof(IOilMonitoringViewModel.SelectedChecklistQuestion)));
            SetBinding(TPMValueProperty, new Binding(nameof(IOilMonitoringViewModel.TPMDecimalValue)));
            IOilMonitoringViewModel viewModel = (IOilMonitoringViewModel)BindingContext;
            
            if (viewModel != null)
            {
                viewModel.GetCurrentPageLaunched(this);
                // Subscribed on each appearance; the matching removal in OnDisappearing keeps the
                // handler from being attached twice.
                viewModel.SetupTPMRangeHandler += SetTPMRange_Setup;
            }
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            
            try
            {
                IOilMonitoringViewModel viewModel = (IOilMonitoringViewModel)BindingContext;
                if (viewModel != null)
                {
                    viewModel.SetupTPMRangeHandler -= SetTPMRange_Setup;
                    // The disconnect is queued, so base.OnDisappearing runs before it finishes,
                    // and the surrounding catch only covers the cast and unsubscribe.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await viewModel.DisconnectBluetoothDevice();
                    });
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnDisappearing));
            }
            base.OnDisappearing();
        }

        public void SetTPMRange_Setup(object sender, EventArgs args)
        {
            // Control properties are updated through the main thread, whichever thread raises the
            // event.
            Device.BeginInvokeOnMainThread(() =>
            {
                SetTPMValueRange();
            });
        }

        private void SetTPMValueRange()
        {
            try
            {
                var viewModel = (IOilMonitoringViewModel)BindingContext;
                if (viewModel == null)
                {
                    return;
                }
                if (tpmControlItem != null)
                {
                    tpmControlItem.MinimumTPMRange = (double)viewModel.GaugeLowValue;
                    tpmControlItem.MaximumTPMRange = (double)viewModel.GaugeHighValue;

                    // A missing compliance bound becomes 0, so a null low and a high of 25 give a
                    // compliant range of 0 to 25.
                    tpmControlItem.MinimumTPMCompilantRange = (double)(viewModel.ComplianceLowValue ?? 0.00M);
                    tpmControlItem.MaximumTPMCompilantRange = (double)(viewModel.ComplianceHighValue ?? 0.00M);
                    // Preferred bounds are set only when both are present; otherwise the control
                    // keeps whatever preferred range it already had.
                    if (viewModel.PreferredHighValue != null && viewModel.PreferredLowValue != null)
                    {
                        tpmControlItem.MinimumTPMPreferredRange = (double)viewModel.PreferredLowValue;
                        tpmControlItem.MaximumTPMPreferredRange = (double)viewModel.PreferredHighValue;
                    }
                }
            }
            catch (Exception ex)
            {

                ex.Log(GetType().FullName, nameof(SetTPMValueRange));
            }
        }
    }
}
