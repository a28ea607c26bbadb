/*
 * Translates two user statuses by matching the value's text against UserStatus member names; other
 * statuses pass through unchanged.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Shows a user status: staged users as USER_STAGED, deprovisioned ones as USER_STATUS_INACTIVE, the rest as is.
    /// </summary>
    public class UserStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching uses ToString and is case-sensitive, so a UserStatus value or its exact
            // name as text both match, while "staged" falls to the default.
            switch (value?.ToString())
            {
                case nameof(UserStatus.STAGED):
                    return AppConfig.Translate.GetValue("USER_STAGED");
                case nameof(UserStatus.DEPROVISIONED):
                    return AppConfig.Translate.GetValue("USER_STATUS_INACTIVE");
                default:
                    // Null gives an empty string rather than null.
                    return value?.ToString() ?? string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
