/*
 * Picks the icon for a department. The result is the department's own local image only when it is
 * set and the image file manager, taken from the Prism container, reports that it exists.
 * Otherwise it is a bundled file name.
 */
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Prism;
using Prism.Ioc;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class DepartmentImagePathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This default stays for a null value, a non-Department value, and a custom path whose
            // file is not there.
            string imageSource = "DEPARTMENT_DEFAULT_IMG.png";
            if (value != null)
            {
                var department = value as Department;
                if (department != null)
                {
                    if (string.IsNullOrEmpty(department.CustomIconLocalPath))
                    {
                        // With no custom icon, the "App_Help" area is the only one with its own
                        // bundled image.
                        if (department.ListAreaName == "App_Help")
                        {
                            imageSource = "App_Help.png";
                        }
                        else
                        {
                            imageSource = "DEPARTMENT_DEFAULT_IMG.png";
                        }
                    }
                    else if (PrismApplicationBase.Current.Container.Resolve<IImageFileManager>().DoesImageExist(department.CustomIconLocalPath))
                    {
                        imageSource = department.CustomIconLocalPath;
                    }
                }
            }

            return imageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
