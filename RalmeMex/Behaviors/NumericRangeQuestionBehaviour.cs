/*
 * Limits an Entry to an optional minus, up to 14 integral digits and up to 2 decimal digits, with
 * the separator taken from the app's selected language. On Android, the text is also parsed and
 * rejected if it lies outside plus or minus 99999999999999.98; on other platforms, only the
 * pattern is checked. A rejected edit restores the previous text.
 */
using RalmeMex.Common;

using RalmeMex.Common.Helpers;

using System.Globalization;

using Xamarin.Forms;



namespace RalmeMex.Behaviors

{

    public class NumericRangeQuestionBehaviour : Behavior<Entry>

    {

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



            string matchPattern;

            // Only Android takes this branch, which returns at its end; other platforms fall
            // through to the pattern-only check below.
            if (Device.RuntimePlatform == "Android")  //NOSONAR

            {

                if (decimalSeperator == ",")

                {

                    matchPattern = @"[-]?[0-9]{0,14}([,][0-9]{0,2})?";

                    // The comma is replaced only in the copy used for parsing; the pattern is
                    // tested against the unchanged entry text, which still holds the comma.
                    text = text.Replace(",", ".");



                }

                else

                {

                    matchPattern = @"[-]?[0-9]{0,14}([.][0-9]{0,2})?";

                }


                // Without a leading-sign style, negative text does not parse and leaves isValid
                // null, so for example "-12,5" is judged by the pattern alone.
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
                return;
            }

            if (decimalSeperator == ",")

            {

                matchPattern = @"[-]?[0-9]{0,14}([,][0-9]{0,2})?";

            }

            else

            {

                matchPattern = @"[-]?[0-9]{0,14}([.][0-9]{0,2})?";

            }

            if (!entry.Text.IsTextMatchingPattern(matchPattern))

            {

                entry.Text = args.OldTextValue;

            }

        }



    }
}
