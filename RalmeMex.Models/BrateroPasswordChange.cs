/*
 * Holds a login, its old and new passwords, and a service location value together as one object.
 */
namespace RalmeMex.Models
{
    public class BrateroPasswordChange
    {
        public string Login { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public string SOLVELIA_ServiceLocation { get;set; }
    }
}
