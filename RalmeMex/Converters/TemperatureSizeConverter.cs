/*
 * Picks a font size for a temperature value from a bool and the device idiom. Only a false bool
 * gives the large size; true, null or non-bool values give the default size.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class TemperatureSizeConverter : IValueConverter
    {
        /// <summary>
        /// Phones use 14 and 28. Every other idiom, not just tablets, uses 18 and 32.
        /// </summary>
        private const double _defaultPhoneFontSize = 14;
        private const double _largePhoneFontSize = 28;
        private const double _defaultTabletFontSize = 18;
        private const double _largeTabletFontSize = 32;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Checking the type before the cast means a null or non-bool value takes the else
            // branch instead of throwing.
            if (value is bool && !(bool)value)
            {
                return Device.Idiom == TargetIdiom.Phone ? _largePhoneFontSize : _largeTabletFontSize;
            }
            else
            {
                return Device.Idiom == TargetIdiom.Phone ? _defaultPhoneFontSize : _defaultTabletFontSize;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
