/*
 * Maps an int icon selector from the view model to a radio-button image file name, which sets the
 * icon for a question's select or clear state.
 */
using System;
using System.Globalization;
using RalmeMex.ViewModels;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Icon of the select/clear state of a question: highlighted radio, plain radio, or none when hidden.
    /// </summary>
    public class ChecklistQuestionClearStateImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an int is read as 0, so it gets the image of whichever
            // IconSelector constant equals 0, or null if none does.
            switch (value is int selector ? selector : 0)
            {
                case IconSelector.RadioIconHighlighted:
                    return "radio_button_checked.png";
                case IconSelector.RadioIcon:
                    return "radio_button_unchecked.png";
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
