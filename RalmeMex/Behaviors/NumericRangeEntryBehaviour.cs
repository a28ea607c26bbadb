/*
 * Rejects typed values outside a temperature range chosen by the user's scale setting. The
 * constructor picks Fahrenheit or Celsius bounds, and any text that parses as a number outside
 * them is replaced by the previous text; text that does not parse is left as typed.
 */
using Bratero.CustomerAuditApplication;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using Xamarin.Forms;

namespace RalmeMex.Behaviors
{
    public class NumericRangeEntryBehaviour : Behavior<Entry>
    {
        public NumericRangeEntryBehaviour()
        {
            // The scale is read once, at construction, so a later setting change does not affect
            // an existing instance; values assigned to MinValue or MaxValue afterwards replace
            // these defaults.
            if (Settings.SelectedTemperatureScale == AppConfig.TemperatureMeasurementUnits.Fahrenheit)
            {
                MinValue = TemperatureEntryRange.MinFahrenheit;
                MaxValue = TemperatureEntryRange.MaxFahrenheit;
            }
            else
            {
                MinValue = TemperatureEntryRange.MinCelsius;
                MaxValue = TemperatureEntryRange.MaxCelsius;
            }
        }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        protected override void OnAttachedTo(Xamarin.Forms.Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                if (string.IsNullOrEmpty(entry.Text))
                {
                    return;
                }

                // Parsing uses the current culture, and the bounds are inclusive, so a value equal
                // to MinValue or MaxValue is kept.
                if (double.TryParse(entry.Text, out double result))
                {
                    if (MinValue > result || result > MaxValue)
                    {
                        entry.Text = e.OldTextValue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are passed to Log with the class and method names instead of leaving
                // the handler.
                ex.Log(nameof(NumericRangeEntryBehaviour), nameof(this.OnEntryTextChanged));
            }
        }

        protected override void OnDetachingFrom(Xamarin.Forms.Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }
    }
}
