using System;
using System.Globalization;
using Bratero.CustomerAuditApplication.Enum;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Badge style of a checklist by its time status: red when expired or overdue, yellow when due today, critical or warning, green otherwise.
    /// </summary>
    public class TimeStatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = value is TimeStatus timeStatus ? timeStatus : TimeStatus.None;
            var style = new Style(typeof(VisualElement));
            var colorKey = status == TimeStatus.Expired || status == TimeStatus.Overdue ? "RedColor"
                : status == TimeStatus.DueToday || status == TimeStatus.Critical || status == TimeStatus.Warning ? "YellowColor" : "GreenColor";
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources[colorKey] });
            return style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
