/*
 * A tappable time field that shows a picked time in the device's own time format. Tapping focuses
 * the picker and attaches change and unfocus handlers, which stay attached only until the picker
 * loses focus. Each picker property change writes the picked time into TimeString, converts it
 * through the resolved IDateTimeInfoService, and stores the result in both TimeString and
 * DisplayTimeString. The label shows DisplayTimeString, or PlaceHolder while that is empty.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Interfaces;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using RalmeMex.Common.Core;
using Prism.Ioc;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomTimeSelector : ContentView
    {
        public string TimeString
        {
            get { return (string)GetValue(TimeStringProperty); }
            set { SetValue(TimeStringProperty, value); }
        }


        public string DisplayTimeString
        {
            get { return (string)GetValue(DisplayTimeStringProperty); }
            set { SetValue(DisplayTimeStringProperty, value); }
        }


        public string PlaceHolder
        {
            get { return (string)GetValue(PlaceHolderProperty); }
            set { SetValue(PlaceHolderProperty, value); }
        }

        /// <summary>
        /// Two-way bindable value, so a bound view model receives the device-formatted time the
        /// change handler writes here.
        /// </summary>
        public static readonly BindableProperty TimeStringProperty =
           BindableProperty.Create(nameof(TimeString), typeof(string), typeof(CustomTimeSelector), null, BindingMode.TwoWay);

        public static readonly BindableProperty DisplayTimeStringProperty =
           BindableProperty.Create(nameof(DisplayTimeString), typeof(string), typeof(CustomTimeSelector), null, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceHolderProperty =
           BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(CustomTimeSelector), null, BindingMode.TwoWay);
        private int count;

        public CustomTimeSelector()
        {
            InitializeComponent();
            // The label follows DisplayTimeString rather than TimeString, so it only changes when
            // the change handler assigns DisplayTimeString.
            TimeSelectorLabel.SetBinding(Xamarin.Forms.Entry.TextProperty, new Binding(nameof(DisplayTimeString), source: this));
            TimeSelectorLabel.SetBinding(Xamarin.Forms.Entry.PlaceholderProperty, new Binding(nameof(PlaceHolder), source: this));

        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            TimeSelectorPicker.Focus();
            // On iOS this makes the picker commit its value only when the user finishes, not while
            // the wheel scrolls.
            TimeSelectorPicker.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);
            // These handlers are attached on each tap and detached when the picker loses focus.
            TimeSelectorPicker.PropertyChanged += TimeSelectorPicker_PropertyChanged;
            TimeSelectorPicker.Unfocused += TimeSelectorPicker_Unfocused;
        }

        private void TimeSelectorPicker_Unfocused(object sender, FocusEventArgs e)
        {
            TimeSelectorPicker.Unfocused -= TimeSelectorPicker_Unfocused;
            TimeSelectorPicker.PropertyChanged -= TimeSelectorPicker_PropertyChanged;

        }

        private void TimeSelectorPicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {


            // TimeSpan.ToString gives text such as "14:30:00", which Convert.ToDateTime reads as
            // 14:30 today before it is reformatted. TimeString is first reset to this raw text, so
            // the comparison below is between the raw text and the last formatted value.
            TimeString = TimeSelectorPicker.Time.ToString();
            // A null DisplayTimeString means nothing has been shown yet, so the first change
            // always converts and displays.
            if (DisplayTimeString == null)
            {
                var dateTimeInfoService = Settings.Container.Resolve<IDateTimeInfoService>();
                TimeString = dateTimeInfoService.ConvertToDeviceTimeFormat(Convert.ToDateTime(TimeString));
                DisplayTimeString = TimeString;
            }
            else if (DisplayTimeString != TimeString)
            {
                var dateTimeInfoService = Settings.Container.Resolve<IDateTimeInfoService>();
                TimeString = dateTimeInfoService.ConvertToDeviceTimeFormat(Convert.ToDateTime(TimeString));
                DisplayTimeString = TimeString;
            }
        }
    }
}
