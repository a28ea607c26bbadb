/*
 * Chooses the style of the report download button from an int state: 0 is downloading, 1 is
 * selected, and anything else is disabled.
 */
using Prism;
using Prism.Ioc;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class DownloadReportButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int. A null value or any other type makes the cast throw.
            switch ((int)value)
            {
                case 0:
                    // All three style keys must be defined in the application resources, or the
                    // lookup throws.
                    return (Style)PrismApplicationBase.Current.Resources["DownloadChecklistReportDownloadingStyle"];
                case 1:
                    return (Style)PrismApplicationBase.Current.Resources["DownloadChecklistReportSelectedStyle"];
                default:
                    return (Style)PrismApplicationBase.Current.Resources["DownloadChecklistReportDisabledStyle"];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
