/*
 * Holds user-detail JSON keys. Userkey and Userid map to all-lowercase literals, so their keys
 * differ in case from the constant names; the rest come from nameof.
 */
namespace RalmeMex.Common
{
    public static class B2CUserDetailsMappers
    {
        public const string Userkey = "userkey";
        public const string Userid = "userid";
        public const string FirstName = nameof(FirstName);
        public const string LastName = nameof(LastName);
        public const string Role = nameof(Role);
        public const string LocationIdentifier = nameof(LocationIdentifier);

    }
}
