using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Submission icon of a checklist: an auto-submitted one, or one whose State says it was not
    /// completed, shows the expired icon; a checklist the user submitted shows the submitted icon.
    /// </summary>
    public class TimeStatusToImageSourceConverter : BindableObject, IValueConverter
    {
        public static readonly BindableProperty StateProperty =
            BindableProperty.Create(nameof(State), typeof(string), typeof(TimeStatusToImageSourceConverter), default(string));

        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isAutoSubmitted = value is bool autoSubmitted && autoSubmitted;
            return isAutoSubmitted || State == nameof(ChecklistState.NotCompleted) ? "Checklist_Expired.png" : "Checklist_Submitted.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
