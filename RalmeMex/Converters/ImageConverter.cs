/*
 * Picks the menu or "more" tab icon from a bool. The parameter "MorePageOnSource" chooses the
 * active image set, and any other parameter chooses the inactive set.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool, and the parameter must be non-null because ToString
            // is called on it.
            bool isActive = (bool)value;
            if (parameter.ToString() == "MorePageOnSource")
            {
                // In both sets, false gives the "more" image and true gives the "menu" image.
                if (!isActive)
                    return ConvertToImageSource("more_active");
                else
                    return ConvertToImageSource("menu_active");
            }
            else
            {
                if (!isActive)
                    return ConvertToImageSource("more_inactive");
                else
                    return ConvertToImageSource("menu_Inactive");
            }
        }
        /// <summary>
        /// iOS and Android load the bare file name from their own bundled resources. The third
        /// argument, for the remaining platform, looks under an "Images/" folder.
        /// </summary>
        private Xamarin.Forms.ImageSource ConvertToImageSource(string fileName)
        {
            return Device.OnPlatform<ImageSource>(
                 // iOS
                 ImageSource.FromFile(fileName),

                 // Android
                 ImageSource.FromFile(fileName),

                 ImageSource.FromFile("Images/" + fileName)
             );
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the value unchanged rather than throwing.
            return value;
        }
    }
}
