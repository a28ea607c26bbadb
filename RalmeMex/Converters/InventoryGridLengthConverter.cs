/*
 * Sizes an inventory grid column from its text: long text gets a star width and short text fits
 * its content.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class InventoryGridLengthConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast needs a string or null; any other type throws.
            string stringValue = (string)value;
            // Only text over 20 characters gets a 50* column. That width is shared in proportion
            // with the grid's other star columns, while null, empty or short text uses Auto.
            if (!string.IsNullOrEmpty(stringValue) && stringValue.Length > 20)
                return new GridLength(50, GridUnitType.Star);
            else
                return GridLength.Auto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
