using RalmeMex.Interfaces.Services;
using Prism;
using Prism.Ioc;
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class ThumbNailPhotoPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A non-null value must be a string, or the cast throws.
                string commentPhotoPhysicalPath = (string)value;

                if (commentPhotoPhysicalPath.StartsWith("download://", StringComparison.OrdinalIgnoreCase))
                {
                    // The service is resolved once per conversion and captured by the stream
                    // lambda, which runs only when the image loads. The cancellation token is not
                    // passed on.
                    IChecklistService checklistService = PrismApplicationBase.Current.Container.Resolve<IChecklistService>();
                    return new StreamImageSource()
                    {
                        Stream = (token) =>
                        {
                            return checklistService.DownloadChecklistImage(commentPhotoPhysicalPath.Substring("download://".Length));
                        }
                    };
                }
                else if (Device.RuntimePlatform == "Android")
                {
                    // For a path with a directory, GetDirectoryName plus GetFileName recombined
                    // through Path.Combine yields that path again.
                    string filename = Path.GetFileName(commentPhotoPhysicalPath);
                    string directoryName = Path.GetDirectoryName(commentPhotoPhysicalPath);
                    return Path.Combine(directoryName, filename);
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    return (string)value;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
