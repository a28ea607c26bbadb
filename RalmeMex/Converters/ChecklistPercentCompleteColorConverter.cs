/*
 * Picks a colour from a completion percentage by parsing the value's text as a double.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Completion percentage colour: 100 or more green, 50 or more yellow, below that red.
    /// </summary>
    public class ChecklistPercentCompleteColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double percent;
            // Parsing uses NumberStyles.Any and the binding's culture, so "75" gives yellow and
            // "75,5" parses in a culture with comma decimals. Null or non-numeric input gives
            // DarkGrayColor.
            if (value == null || !double.TryParse(value.ToString(), NumberStyles.Any, culture, out percent))
            {
                return (Color)Application.Current.Resources["DarkGrayColor"];
            }
            if (percent >= 100)
            {
                return (Color)Application.Current.Resources["GreenColor"];
            }
            // Both bounds are inclusive: exactly 50 is yellow and 49.9 is red.
            return percent >= 50 ? (Color)Application.Current.Resources["YellowColor"] : (Color)Application.Current.Resources["RedColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
