/*
 * Code-behind for a temperature checklist step that feeds view-model state into an on-screen gauge
 * (tempControl) and a row of progress dots. The constructor and OnAppearing bind four bindable
 * properties to view-model members, and their change callbacks push each update into the controls.
 * Initialize and ContinueWith pass the first or next ChecklistQuestion to the view model, which
 * reports its CurrentQuestion back through the binding. Choosing a food item applies the gauge
 * ranges and asks for a Bluetooth reading. OnAppearing and OnDisappearing manage the
 * SetupTemptRange handler and the app-resume reconnect.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;

using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Entities;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.ViewModels;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Interfaces;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemperaturePage : BaseContentPage, IPageInitializer
    {
        /// <summary>
        /// Bound to the view model's CurrentQuestion; each new non-null question rebuilds the
        /// progress dots through OnQuestionStarted.
        /// </summary>
        public static readonly BindableProperty TemperatureQuestionProperty
            = BindableProperty.Create(nameof(TemperatureQuestion), typeof(ChecklistQuestion),
                typeof(TemperaturePage), null, propertyChanging: OnTemperatureQuestionChanging, propertyChanged: OnTemperatureQuestionChanged);

        /// <summary>
        /// Any change re-runs SetTemperatureRange, so the gauge limits are read from the view model
        /// again.
        /// </summary>
        public static readonly BindableProperty TemperatureScaleProperty
            = BindableProperty.Create(nameof(TemperatureScale), typeof(AppConfig.TemperatureMeasurementUnits),
                typeof(TemperaturePage), propertyChanged: OnTemperatureScaleChanged);

        /// <summary>
        /// Bound to BluetoothTemperatureDecimal; only non-null readings reach the gauge, so a null
        /// leaves the last shown value in place.
        /// </summary>
        public static readonly BindableProperty TemperatureValueProperty
            = BindableProperty.Create(nameof(TemperatureValue), typeof(decimal?),
                typeof(TemperaturePage), null, propertyChanged: OnTemperatureValueChanged);

        /// <summary>
        /// Only a change to true redraws the progress dots; a change to false leaves them as they
        /// are.
        /// </summary>
        public static readonly BindableProperty ProgressBarVisibleProperty
            = BindableProperty.Create(nameof(ProgressBarVisible), typeof(bool),
                typeof(TemperaturePage), null, propertyChanged: OnProgressBarVisibleChanged);

        public TemperaturePage()
        {
            // Must run first so that txtTemperature exists before its keyboard is chosen below.
            InitializeComponent();

            // These bindings have no Source, so they resolve against whatever BindingContext the
            // page has, including one set later.
            SetBinding(TemperatureScaleProperty, new Binding(nameof(TemperatureScale)));
            SetBinding(TemperatureQuestionProperty, new Binding(nameof(ITemperatureViewModel.CurrentQuestion)));
            SetBinding(TemperatureValueProperty, new Binding("BluetoothTemperatureDecimal"));
            SetBinding(ProgressBarVisibleProperty, new Binding(nameof(ITemperatureViewModel.IsProgressBarVisible)));

            // On Android, a language whose currency decimal separator is "," or the "ar" culture
            // gets the Telephone keyboard; iOS phones get Plain; every other case gets Numeric. An
            // unknown language code makes GetCultureInfo throw here.
            var ci = CultureInfo.GetCultureInfo(AppConfig.SelectedLanguageCode);
            if (Device.RuntimePlatform == Device.Android
                && (ci.NumberFormat.CurrencyDecimalSeparator == "," || ci.Name == "ar"))
            {
                txtTemperature.Keyboard = Keyboard.Telephone;
            }
            else if (Device.RuntimePlatform == Device.iOS && Device.Idiom == TargetIdiom.Phone)
            {
                txtTemperature.Keyboard = Keyboard.Plain;
            }
            else
            {
                txtTemperature.Keyboard = Keyboard.Numeric;
            }
        }

        /// <summary>
        /// Both casts throw InvalidCastException if the parameter is not a ChecklistQuestion or the
        /// BindingContext is not an ITemperatureViewModel; a null parameter is passed through as
        /// null.
        /// </summary>
        public void Initialize(object parameter)
        {
            ((ITemperatureViewModel)BindingContext).SetFirstQuestion((ChecklistQuestion)parameter);
        }

        /// <summary>
        /// Same contract as Initialize, but it moves the view model to the given question instead
        /// of the first one.
        /// </summary>
        public void ContinueWith(object parameter)
        {
            ((ITemperatureViewModel)BindingContext).SetNextQuestion((ChecklistQuestion)parameter);
        }

        public ChecklistQuestion TemperatureQuestion
        {
            get { return (ChecklistQuestion)GetValue(TemperatureQuestionProperty); }
            set { SetValue(TemperatureQuestionProperty, value); }
        }

        private static void OnTemperatureQuestionChanging(BindableObject bindable, object oldValue, object newValue)
        {
        }
        /// <summary>
        /// A null question is ignored, so clearing CurrentQuestion leaves the dots unchanged.
        /// </summary>
        private static void OnTemperatureQuestionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is ChecklistQuestion question)
            {
                (bindable as TemperaturePage).OnQuestionStarted(question);
            }
        }

        public AppConfig.TemperatureMeasurementUnits TemperatureScale
        {
            get { return (AppConfig.TemperatureMeasurementUnits)GetValue(TemperatureScaleProperty); }
            set { SetValue(TemperatureScaleProperty, value); }
        }
        /// <summary>
        /// SetTemperatureRange returns early until a food item with a type is selected, so a scale
        /// change before that has no visible effect.
        /// </summary>
        private static void OnTemperatureScaleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as TemperaturePage).SetTemperatureRange();
        }

        public decimal? TemperatureValue
        {
            get { return (decimal?)GetValue(TemperatureValueProperty); }
            set { SetValue(TemperatureValueProperty, value); }
        }
        private static void OnTemperatureValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A non-null decimal? arrives boxed as a plain decimal, so this pattern matches every
            // reading and skips only null.
            if (newValue is decimal value)
            {
                (bindable as TemperaturePage).tempControl.TemperatureValue = value;
            }
        }

        public bool ProgressBarVisible
        {
            get { return (bool)GetValue(ProgressBarVisibleProperty); }
            set { SetValue(ProgressBarVisibleProperty, value); }
        }
        private static void OnProgressBarVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The unboxing cast assumes newValue is always a bool.
            if ((bool)newValue)
            {
                (bindable as TemperaturePage).UpdateAutoAdvanceProgressBar();
            }
        }

        protected override void OnAppearing()
        {
            // The bindings are set again on each appearance, replacing the constructor's, so they
            // follow the current BindingContext.
            SetBinding(TemperatureScaleProperty, new Binding(nameof(TemperatureScale)));
            SetBinding(TemperatureQuestionProperty, new Binding(nameof(ITemperatureViewModel.CurrentQuestion)));
            SetBinding(TemperatureValueProperty, new Binding("BluetoothTemperatureDecimal"));
            SetBinding(ProgressBarVisibleProperty, new Binding(nameof(ITemperatureViewModel.IsProgressBarVisible)));

            // When there is no BindingContext, only base.OnAppearing runs.
            var viewModel = (ITemperatureViewModel)BindingContext;
           

            if (viewModel != null)
            {
                // Gives the view model a reference to this page.
                viewModel.GetCurrentPageLaunched(this);
                if(Device.RuntimePlatform == Device.Android)
                {
                    // On Android the handler is attached only while the view model's
                    // CheckEventhandler flag is false. On other platforms it is attached on every
                    // appearance, and on iOS OnDisappearing detaches it again.
                    if (!viewModel.CheckEventhandler)
                    {
                        viewModel.SetupTemptRange += SetTemperatureRange_Setup;
                    }
                }
                else
                {
                    viewModel.SetupTemptRange += SetTemperatureRange_Setup;
                }
                 
                if (Device.RuntimePlatform == "Android")
                {
                    // The "AppResumed" key must already exist and hold a bool, or the indexer or
                    // the cast throws.
                    if ((bool)Application.Current.Properties["AppResumed"]){
                        // The reconnect is queued on the main thread and not awaited, so the flag
                        // below is cleared before the reconnect finishes.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await viewModel.ReconnectBluetoothdeviceAsync();
                        });
                        Application.Current.Properties["AppResumed"] = false;
                    }
                    
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    // On iOS the page listens for the "iOS_App_Resumed" message while it is
                    // visible and reconnects on each message; OnDisappearing removes this
                    // subscription.
                    MessagingCenter.Subscribe<object>(this, "iOS_App_Resumed", (sender) => 
                                {
                                    MainThread.BeginInvokeOnMainThread(async () =>
                                    {
                                        await viewModel.ReconnectBluetoothdeviceAsync();
                                    });
                                    Application.Current.Properties["AppResumed"] = false;
                                    });
                }
            }
            base.OnAppearing();
        }

        /// <summary>
        /// The question itself is not used; only the progress dots are redrawn.
        /// </summary>
        protected void OnQuestionStarted(ChecklistQuestion temperatureQuestion)
        {
            UpdateAutoAdvanceProgressBar();         
        }

        private async void FoodItemPicker_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Nothing happens until the view model has a selected food item. After that the ranges
            // are applied, the save grid is shown and a Bluetooth reading is awaited.
            var viewModel = (ITemperatureViewModel)BindingContext;
            if (viewModel != null && viewModel.SelectedFoodItem != null)
            {
                SetTemperatureRange();
                TemperaturePageSaveResponseGrid.IsVisible = true;
                await viewModel.GetBluetoothTemp(); 
            }
        }

        private void SetTemperatureRange()
        {
            try
            {
                // Unlike the other methods, this casts to the concrete TemperatureViewModel; any
                // other BindingContext type throws InvalidCastException, which the catch below
                // logs.
                var viewModel = (TemperatureViewModel)BindingContext;
                // The ranges depend on the selected food item's type, so without one the gauge
                // keeps its previous limits.
                if (viewModel == null
                    || viewModel.SelectedFoodItem == null
                    || string.IsNullOrEmpty(viewModel.SelectedFoodItem.FoodItemType))
                {
                    return;
                }

                if (tempControl != null)
                {
                    // Sets the gauge's outer scale, then the compliance band (converted to
                    // double), then the preferred band, then the selected item's own compliance
                    // limits.
                    tempControl.MinimumTemperatureRange = viewModel.GaugeLowTemp;
                    tempControl.MaximumTemperatureRange = viewModel.GaugeHighTemp;
                    tempControl.MinimumAcceptableRange = Convert.ToDouble(viewModel.ComplianceLowTemp);
                    tempControl.MaximumAcceptableRange = Convert.ToDouble(viewModel.ComplianceHighTemp);
                    tempControl.MinimumDesiredRange = viewModel.PreferredLowTemp;
                    tempControl.MaximumDesiredRange = viewModel.PreferredHighTemp;
                    tempControl.SelectedFoodItemComplianceHighTemp = viewModel.SelectedFoodItemComplianceHighTemp;
                    tempControl.SelectedFoodItemComplianceLowTemp = viewModel.SelectedFoodItemComplianceLowTemp;
                    if (viewModel != null)
                    {
                        // Sends the values just applied to the gauge to the logging service,
                        // together with the app version, user role and store name.
                        viewModel.LoggingService?.SendEvent("Food Item and Temperature guage values", $"MxTR-{tempControl.MinimumTemperatureRange} " +
                                                    $"MnTR-{tempControl.MaximumTemperatureRange} MxComp-{tempControl.MinimumAcceptableRange} MnComp-{ tempControl.MaximumAcceptableRange}" +
                                                    $"MnPFT-{tempControl.MinimumDesiredRange} MxPFT-{tempControl.MaximumDesiredRange} MxFTComp-{tempControl.SelectedFoodItemComplianceHighTemp} " +
                                                    $"MnFTComp-{tempControl.SelectedFoodItemComplianceLowTemp}"
                        , Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the page's type name and swallowed, so a failed
                // update can leave the gauge partly changed.
                ex.Log(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Rebuilds the dot row from scratch. With AutoAdvanceRunLength 5 and
        /// AutoAdvanceRunLocation 3 on a phone, it draws five 10-unit dots and fills the third with
        /// BrateroBlue, enlarged to 12. A location of 0 or less highlights nothing and does not
        /// scroll.
        /// </summary>
        private void UpdateAutoAdvanceProgressBar()
        {
            if (slProgressBar.Children != null && slProgressBar.Children.Count > 0)
                slProgressBar.Children.Clear();

            var viewModel = (ITemperatureViewModel)BindingContext;
            if (viewModel != null)
            {
                if (viewModel.AutoAdvanceRunLocation > 0)
                {
                    // Scrolls back to the top; the scroll is started but not awaited.
                    scrollView.ScrollToAsync(0, 0, true);
                }

                for (var i = 0; i < viewModel.AutoAdvanceRunLength; i++)
                {
                    var item = new RoundedBox
                    {
                        BackgroundColor = Color.WhiteSmoke,
                        BorderWidth = 1.5,
                        BorderColor = (Color)Application.Current.Resources["InActiveProgressColor"],
                    };
                    // Idioms other than Phone and Tablet keep the control's default size and
                    // margin.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        item.HeightRequest = 10;
                        item.WidthRequest = 10;
                        item.CornerRadius = 5;
                        item.Margin = new Thickness(2);
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        item.HeightRequest = 20;
                        item.WidthRequest = 20;
                        item.CornerRadius = 10;
                        item.Margin = new Thickness(4);
                    }
                    slProgressBar.Children.Add(item);
                }

                //Reset all
                foreach (var s in slProgressBar.Children)
                {
                    ((RoundedBox)s).BackgroundColor = (Color)Application.Current.Resources["WhiteSmoke"];
                }

                // cnt is 1-based, and the loop stops once it reaches the location, so at most one
                // dot is highlighted. A location larger than the dot count highlights none.
                int cnt = 1;
                if (viewModel.AutoAdvanceRunLocation > 0)
                {
                    foreach (var s in slProgressBar.Children)
                    {

                        if (cnt == viewModel.AutoAdvanceRunLocation)
                        {
                            RoundedBox r = (RoundedBox)s;
                            r.BackgroundColor = (Color)Application.Current.Resources["BrateroBlue"];
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                r.HeightRequest = 12;
                                r.WidthRequest = 12;
                                r.CornerRadius = 6;
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                r.HeightRequest = 24;
                                r.WidthRequest = 24;
                                r.CornerRadius = 12;
                                r.Margin = new Thickness(4);
                            }
                        }
                        if (cnt >= viewModel.AutoAdvanceRunLocation)
                        {
                            break;
                        }
                        cnt++;
                    }
                }
            }
        }

        public void SetTemperatureRange_Setup(object sender, EventArgs args)
        {
            // Runs SetTemperatureRange through the main thread, because it sets properties on
            // tempControl, whichever thread raises SetupTemptRange.
            Device.BeginInvokeOnMainThread(() =>
            {
                SetTemperatureRange();
            });
        }

        protected override void OnDisappearing()
        {
            // The handler and the message subscription are removed only on iOS. On Android the
            // handler stays attached, and OnAppearing relies on CheckEventhandler to decide
            // whether to attach it again.
            try
            {
                // deregister from eventhandler so that in future if some one come to same source screen will receive new event.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    ((ITemperatureViewModel)BindingContext).SetupTemptRange -= SetTemperatureRange_Setup;
                    // Pairs with the Subscribe call in OnAppearing.
                    MessagingCenter.Unsubscribe<object>(this, "iOS_App_Resumed");
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so base.OnDisappearing still runs.
                ex.Log(this.GetType().FullName);
            }

            base.OnDisappearing();
        }

        private async void FoodDialogPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picker counterpart of FoodItemPicker_ItemSelected, with the same guard and the same
            // three steps.
            var viewModel = (ITemperatureViewModel)BindingContext;
            if (viewModel != null && viewModel.SelectedFoodItem != null)
            {
                SetTemperatureRange();
                TemperaturePageSaveResponseGrid.IsVisible = true;
                await viewModel.GetBluetoothTemp();
            }
        }
    }
}
