using System.Text.RegularExpressions;

namespace RalmeMex.Common
{
    /// <summary>
    /// Checks the form of an e-mail address: one @, a local part and a domain with a dot, no spaces.
    /// </summary>
    public static class EmailAddressValidator
    {
        private static readonly Regex _emailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase);

        public static bool IsValidEmailAddress(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && _emailPattern.IsMatch(email.Trim());
        }
    }
}
