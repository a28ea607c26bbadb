/*
 * Gives a slider's minimum or maximum as a decimal, taken from a ChecklistQuestion. An open-ended
 * side uses a very large magnitude, and a missing bound uses a fixed default.
 */
using System;
using System.Globalization;
using RalmeMex.Models;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    public class SliderRangeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
           // A null value or a non-ChecklistQuestion value gives null.
           if(value!=null)
            {
                var checklistQuestion = value as ChecklistQuestion;
                if(checklistQuestion!=null)
                {
                    // The parameter must be a non-null string. "Minimum" picks the lower bound,
                    // and any other text picks the upper bound.
                    var parameterValue = (string)parameter;
                    if(parameterValue.Equals("Minimum"))
                    {
                        // NoMinimum only counts when it is true; false or null falls back to
                        // RangeLow.
                        if (checklistQuestion.NoMinimum == true)
                            return -99999999999999.98m;
                        else
                            return checklistQuestion.RangeLow.HasValue ? checklistQuestion.RangeLow.Value : 0m;
                    }
                    else  
                    {
                        // NoMaximum only counts when it is true; false or null falls back to
                        // RangeHigh.
                        if (checklistQuestion.NoMaximum == true)
                            return 99999999999999.98m;
                        else
                            return checklistQuestion.RangeHigh.HasValue ? checklistQuestion.RangeHigh.Value : 1m;
                    }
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
