/*
 * Formats a space-separated list of percentages, such as "12.5% 3%", for display in the language
 * picked in AppConfig. Each token has its '%' trimmed and is parsed with en-US rules. Whole
 * numbers keep their plain form, while numbers with a fraction get the "N" format of the selected
 * culture. The first value is written as "x%" and each later one as " (y%)".
 */
using System;
using System.Globalization;
using RalmeMex.Common;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class CultureInfoNumberFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or empty input gives null, so the binding shows nothing.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return null;
            }

            var values = value.ToString();
            var selectedCultureInfo = new CultureInfo(AppConfig.SelectedLanguageCode);
            var cultureInfo = new CultureInfo("en-US");

            var percentageString = string.Empty;
            var categorizedPercentageString = string.Empty;
            var splittedPercentages = values.Split(' ');

            for (int i = 0; i < splittedPercentages.Length; i++)
            {
                var doublePercentage = System.Convert.ToDouble(splittedPercentages[i].Trim('%'), cultureInfo);

                //number without decimal value
                if (!doublePercentage.ToString().Contains(".") && !doublePercentage.ToString().Contains(","))
                {
                    categorizedPercentageString = doublePercentage.ToString();
                    categorizedPercentageString = categorizedPercentageString;
                }
                //number with decimal
                else
                {
                    // "N" uses the selected culture's separators and default decimal digits: with
                    // de-DE, 12.5 becomes "12,50".
                    categorizedPercentageString = doublePercentage.ToString("N", selectedCultureInfo);
                    categorizedPercentageString = categorizedPercentageString;
                }

                categorizedPercentageString = categorizedPercentageString;

                // "12.5% 3%" under de-DE traces to "12,50%" on the first pass, then "12,50% (3%)".
                percentageString = i == 0 ? percentageString + categorizedPercentageString + "%" : percentageString +" " + "(" + categorizedPercentageString + "%" + ")";
            }

            return percentageString;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
