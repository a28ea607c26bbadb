/*
 * A one-way converter from a checklist state to translated text. The value is compared by its
 * ToString against the ChecklistState member names, so an enum value or a matching string both
 * work.
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// Shows a checklist state ("Completed", "NotCompleted", "PartiallyCompleted") in the selected language.
    /// </summary>
    public class CheckListStateLanguageConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var state = value?.ToString();
            // Null or empty input gives an empty string rather than null, so a bound label shows
            // nothing.
            if (string.IsNullOrEmpty(state))
            {
                return string.Empty;
            }
            switch (state)
            {
                case nameof(ChecklistState.Completed):
                    return AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_COMPLETED_TEXT");
                case nameof(ChecklistState.NotCompleted):
                    return AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_NOT_COMPLETED_TEXT");
                case nameof(ChecklistState.PartiallyCompleted):
                    return AppConfig.Translate.GetValue("DOWNLOAD_CHECKLIST_REPORT_PARTIALLY_COMPLETED_TEXT");
                // Any other state text passes through untranslated.
                default:
                    return state;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
