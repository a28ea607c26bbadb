/*
 * Gives true, which shows the "no results" label, when a count is null or below 1, and false once
 * it is positive.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class ShowAndHideLabelConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isShowNoResultFound = true;
            // A non-null value must be a boxed int. Null and zero or negative counts keep the
            // initial true.
            if (value == null || ((int)value < 1))
            {
                isShowNoResultFound = true;
            }
            // Only a count of 1 or more switches the result to false.
            if (value != null && ((int)value > 0))
            {
                isShowNoResultFound = false;
            }
            return isShowNoResultFound;
        }
       
        public object ConvertBack(object value, Type targetType, object parameter,
           CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
