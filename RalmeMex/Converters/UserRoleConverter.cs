/*
 * Turns a user role into translated text through a key built from it, falling back to the role
 * itself.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Shows a user role in the selected language ("Manager" gives USER_MANAGER, "Associate" USER_ASSOCIATE).
    /// </summary>
    public class UserRoleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var role = value?.ToString();
            if (string.IsNullOrEmpty(role))
            {
                return string.Empty;
            }
            // The role is upper-cased invariantly for the key, so "manager" and "Manager" both
            // look up USER_MANAGER.
            var text = AppConfig.Translate.GetValue("USER_" + role.ToUpperInvariant());
            // If the lookup yields null or empty text, the untranslated role is shown.
            return string.IsNullOrEmpty(text) ? role : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
