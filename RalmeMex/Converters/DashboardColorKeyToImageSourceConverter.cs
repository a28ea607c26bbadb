/*
 * Maps a dashboard colour key to an accordion badge image file name, and does nothing on
 * ConvertBack.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class DashboardColorKeyToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must not be null, since ToString is called on it first.
            var color = value.ToString();

            // Only the keys "1", "2" and "3" are known: green, yellow and red. Any other key gives
            // an empty string, so no badge is shown.
            if (color.Equals("1"))
            {
                return "Accordion_Badge_Green.png";
            }
            else if (color.Equals("2"))
            {
                return "Accordion_Badge_Yellow.png";
            }
            else if (color.Equals("3"))
            {
                return "Accordion_Badge_Red.png";
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
