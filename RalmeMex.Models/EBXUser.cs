/*
 * Holds a user's id, names, login, store number, role and status as read from JSON.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class EBXUser
    {
        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string StoreNumber { get; set; }
        public string Role { get; set; }
        public string Status { get; set; }


        /// <summary>
        /// Joins the first and last names with one space, so a null LastName with FirstName "first"
        /// gives "first "; JsonIgnore keeps it out of JSON.
        /// </summary>
        [JsonIgnore]
        public string FullName => string.Format("{0} {1}", FirstName, LastName);
    }
}
