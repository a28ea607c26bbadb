/*
 * Key strings for an associate's user id, first and last name, and punch.
 */
namespace RalmeMex.Common
{
    public static class JalvaviaAssociateMapper
    {
        public const string UserId = "userId";
        public const string FirstName = "firstName";
        public const string LastName = "lastName";
        public const string Punch = "punch";
    }
}
