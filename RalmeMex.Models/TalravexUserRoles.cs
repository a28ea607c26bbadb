/*
 * Single-letter role codes for managers and associates, plus NA variants, compared as strings.
 */
namespace RalmeMex.Models
{
    public static class TalravexUserRoles
    {
        public const string manager = "s";
        public const string associate = "h";
        public const string NAmanager = "y";
        public const string NAassociate = "n";
    }
}
