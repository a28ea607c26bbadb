/*
 * Maps a bool to the GreenColor or RedColor resource. Any value that is not true, including null,
 * gives red. CriticalItemStatusColorConverter inherits this behaviour unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Compliant checklists are green, non-compliant ones red.
    /// </summary>
    public class ChecklistComplianceColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both colours are looked up in the application resources on every call, so those keys
            // must be defined there.
            return value is bool isCompliant && isCompliant ? (Color)Application.Current.Resources["GreenColor"] : (Color)Application.Current.Resources["RedColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
