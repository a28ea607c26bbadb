/*
 * Restricts an Entry to signed decimal text with limited integral and fractional digits, using the
 * decimal separator of the app's selected language. On each text change, the handler builds a
 * pattern from the two digit limits and tests the new text against it. Where the text parses as a
 * number, it must also lie within plus or minus 99999999999999.98. If either check fails, the
 * previous text is restored.
 */
using RalmeMex.Common;
using RalmeMex.Common.Helpers;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RalmeMex.Behaviors
{
    public class NumericEntryBehaviour : Behavior<Entry>
    {
        /// <summary>
        /// Both limits are read on every text change, so values set after attaching apply from the
        /// next edit.
        /// </summary>
        public int MaxIntegralDigits { get; set; } = 3;

        public int MaxDecimalDigits { get; set; } = 2;

        protected override void OnAttachedTo(Xamarin.Forms.Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Xamarin.Forms.Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            Entry entry = sender as Entry;
            if (string.IsNullOrEmpty(entry.Text))
            {
                return;
            }
            var globalizationCulture = AppConfig.SelectedLanguageCode;
            NumberFormatInfo numberFormat = new CultureInfo(globalizationCulture).NumberFormat;
            var text = entry.Text;
            string decimalSeperator = numberFormat.NumberDecimalSeparator;
            var matchPattern = GetMatchPattern(MaxIntegralDigits, decimalSeperator, MaxDecimalDigits);
            // The comma is swapped for a point only in the copy used for parsing; the pattern is
            // still tested against the unchanged entry text.
            if (decimalSeperator == ",")
            {
                text = text.Replace(",", ".");
            }
            // Only a decimal point is allowed, not a sign, so text such as "-5" does not parse and
            // leaves isValid null, letting the pattern check alone decide.
            var isParsed = decimal.TryParse(text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var value);
            bool? isValid = default;
            if (isParsed)
            {
                isValid = value is <= 99999999999999.98m and >= -99999999999999.98m;
            }
            if (!entry.Text.IsTextMatchingPattern(matchPattern) || isValid == false)
            {
                entry.Text = args.OldTextValue;
            }
        }

        /// <summary>
        /// Get Match Pattern.
        /// </summary>
        /// <param name="maxIntegralDigits">Maximum Integral Digits.</param>
        /// <param name="seperator">Seperator.</param>
        /// <param name="maxDecimalDigits">Maximum Decimal Digits.</param>
        /// <returns>Pattern string.</returns>
        private string GetMatchPattern(int maxIntegralDigits, string seperator, int maxDecimalDigits)
        {
            // With limits 3 and 2 and a "." separator, this yields [-]?[0-9]{0,3}([.][0-9]{0,2})?,
            // meaning an optional minus, up to three digits, then optionally the separator and up
            // to two digits.
            return "[-]?[0-9]{0," + maxIntegralDigits + "}" + @"([" + seperator + "][0-9]{0," + maxDecimalDigits + "})?";
        }
    }
}
