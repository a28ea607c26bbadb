/*
 * Picks a report question's compliance icon file from its value, giving null when there is no
 * value at all.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Question compliance in a report: "True" shows the tick, anything else the cross.
    /// </summary>
    public class ReportComplianceImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var compliant = value?.ToString();
            if (string.IsNullOrEmpty(compliant))
            {
                return null;
            }
            // Case is ignored: a bool true (ToString gives "True") or the text "true" gives the
            // tick; "False" or any other text gives the cross.
            return string.Equals(compliant, "True", StringComparison.OrdinalIgnoreCase) ? "correct.png" : "wrong.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
