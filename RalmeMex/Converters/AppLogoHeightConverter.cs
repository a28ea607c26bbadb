using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Logo height for the running application: 125 on a tablet, 75 elsewhere.
    /// </summary>
    public class AppLogoHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Device.Idiom == TargetIdiom.Tablet ? 125d : 75d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
