/*
 * Checks a password against a fixed rule set and stops at the first rule it fails. It needs at
 * least eight characters, an ASCII lower-case letter, an upper-case letter, a digit and a symbol.
 * It allows no space and no three-character piece of the user name, compared ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RalmeMex.Common.Helpers
{
    public static class ValidatePassword
    {
        public static bool IsPasswordMetRequirement(string userName, string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            string input = password;
            Regex hasNumber = new Regex(@"[0-9]+");
            Regex hasUpperChar = new Regex(@"[A-Z]+");
            Regex hasMinimum8Chars = new Regex(@".{8}");
            Regex hasLowerChar = new Regex(@"[a-z]+");
            // \W matches any non-word character; underscore counts as a word character, so it is
            // added separately.
            Regex hasSymbol = new Regex(@"\W|_");

            if (!hasMinimum8Chars.IsMatch(input))
            {
                return false;
            }

            if (!hasLowerChar.IsMatch(input))
            {
                return false;
            }

            if (!hasUpperChar.IsMatch(input))
            {
                return false;
            }

            if (!hasNumber.IsMatch(input))
            {
                return false;
            }
            if (!hasSymbol.IsMatch(input))
            {
                return false;
            }
            if (input.Contains(' '))
            {
                return false;
            }
            //Password does not contain all or part of the user's account name
            foreach (string part in AllPartsOfLength(userName, 3))
            {
                // Uses current-culture comparison, so user "anna" rejects any password containing
                // "ann" or "nna" in any case.
                if (System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(input, part, System.Globalization.CompareOptions.IgnoreCase) >= 0)
                {
                    return false;
                }
            }

            return true;
        }

        public static IEnumerable<string> AllPartsOfLength(this string value, int length)
        {
            // With a null value the lifted comparison is false, and a value shorter than length
            // gives a negative bound, so both yield nothing and the user-name check passes.
            for (int pos = 0; pos <= value?.Length - length; pos++)
            {
                yield return value.Substring(pos, length);
            }
        }
    }
}
