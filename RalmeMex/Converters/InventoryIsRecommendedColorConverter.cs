/*
 * Colours an inventory "recommended" value: "N/A", "0", null and empty text are gray, and any
 * other text is red.
 */
using System;
using System.Globalization;
using RalmeMex.Models;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class InventoryIsRecommendedColorConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a string or null, or the cast throws.
            string stringValue = (string)value;

            if (!string.IsNullOrEmpty(stringValue))
            {
                // The match is exact, so "0.0" or " 0" counts as a real amount and shows red.
                if (stringValue == "N/A")
                {
                    return (Color)PrismApplicationBase.Current.Resources["GrayColor"];
                }
                else if (stringValue == "0")
                {
                    return (Color)PrismApplicationBase.Current.Resources["GrayColor"];
                }
                else
                {
                    return (Color)PrismApplicationBase.Current.Resources["RedColor"];
                }
            }

            // Null or empty text falls through to gray.
            return (Color)PrismApplicationBase.Current.Resources["GrayColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
