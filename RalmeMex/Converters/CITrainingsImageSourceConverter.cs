using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Icon of a training by its type, given as a name ("Video", "PDF", ...) or as its id (1 video, 2 document); anything else is a link.
    /// </summary>
    public class CITrainingsImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var type = value?.ToString() ?? string.Empty;
            if (type == "1" || type.IndexOf("video", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "training_video.png";
            }
            if (type == "2" || type.IndexOf("pdf", StringComparison.OrdinalIgnoreCase) >= 0 || type.IndexOf("document", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "training_document.png";
            }
            return "training_link.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
