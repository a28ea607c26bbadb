/*
 * Describes one user: numeric id, first and last name, login, store number and role, all strings
 * except the id.
 */
namespace Bratero.CustomerAuditApplication.SharedModels.Users
{
    public sealed class User
    {
        public int UserID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Login { get; set; }

        public string StoreNumber { get; set; }

        public string Role { get; set; }
    }
}
