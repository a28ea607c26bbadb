/*
 * Turns a bound photo requirement into a visibility flag, true only when its text names a
 * PhotoRequirement other than None.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// The photo area shows unless the photo requirement is None (or missing).
    /// </summary>
    public class PhotoRequirementConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PhotoRequirement requirement;
            // Parsing ignores case, so "none" also hides the area; null or unparsable text gives
            // false.
            return value != null && Enum.TryParse(value.ToString(), true, out requirement) && requirement != PhotoRequirement.None;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must stay one-way, because converting back throws.
            throw new NotImplementedException();
        }
    }
}
