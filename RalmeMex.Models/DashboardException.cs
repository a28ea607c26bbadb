/*
 * Describes a dashboard exception with a survey name, a service date, a color key and two
 * formatted views of that date.
 */
using System;
using System.Globalization;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class DashboardException : BindableBase
    {
        public string SurveyName { get; set; }
        public DateTime ServiceDate { get; set; }
        public string ServiceDateFormat
        {
            get
            {
                // Uses the invariant short date, so the month comes before the day whatever the
                // locale.
                return ServiceDate.ToString("d", CultureInfo.InvariantCulture);
            }
        }

        public string ServiceTimeFormat
        {
            get
            {
                // Has no format provider, so the current culture's AM/PM designators apply.
                return ServiceDate.ToString("hh:mm tt");
            }
        }

        public string ColorKey { get; set; }
    }
}
