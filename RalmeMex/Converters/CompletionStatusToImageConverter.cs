/*
 * Chooses a badge image name by matching the text of a checklist state against the names of
 * ChecklistState members.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Completed checklists show the green badge, partly completed the yellow one, the rest the red one.
    /// </summary>
    public class CompletionStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Comparing text lets both an enum value, whose ToString is its member name, and a
            // plain string of that name match; null or any other text gets the red badge.
            switch (value?.ToString())
            {
                case nameof(ChecklistState.Completed):
                    return "Accordion_Badge_Green.png";
                case nameof(ChecklistState.PartiallyCompleted):
                    return "Accordion_Badge_Yellow.png";
                default:
                    return "Accordion_Badge_Red.png";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
