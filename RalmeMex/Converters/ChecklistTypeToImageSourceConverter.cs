using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Icon of a checklist type, e.g. "Hot Holding" gives "Hot_Holding.png"; no type gives the department default.
    /// </summary>
    public class ChecklistTypeToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var listType = value?.ToString();
            return string.IsNullOrEmpty(listType) ? "DEPARTMENT_DEFAULT_IMG.png" : listType.Replace(' ', '_') + ".png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
