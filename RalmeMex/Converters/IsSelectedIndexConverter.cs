/*
 * Reports whether a bound index equals the index given as the converter parameter. Both are read
 * through the ToInt extension with -1.
 */
using System;
using System.Globalization;
using Bratero.CustomerAuditApplication;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class IsSelectedIndexConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var index = value.ToInt(-1);
            // A negative index returns false before any comparison. So -1 never counts as
            // selected, even when the parameter also reads as -1.
            if (index < 0)
                return false;
            return index == parameter.ToInt(-1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
