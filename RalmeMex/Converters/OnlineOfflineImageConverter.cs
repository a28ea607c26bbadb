/*
 * Shows the online settings icon only for OnlineHighRate; every other network mode gets the
 * offline icon.
 */
using Bratero.CustomerAuditApplication.Enum;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class OnlineOfflineImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed NetworkModes, so a null value throws here.
            if ((NetworkModes)value == NetworkModes.OnlineHighRate)
                return "Settings_Online_Mode.png";
            else
                return "Settings_Offline_Mode.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
