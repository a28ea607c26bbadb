/*
 * Profile and session data for a user, including a list of stores. CorporateAccountId is a string
 * here, while Store holds it as an int, so comparing the two needs a conversion. Stores has no
 * initializer and stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using RalmeMex.Common;
namespace RalmeMex.Models {
    public class UserProfileData {
        public string Email { get; set; }
        public string Role { get; set; }
        public string RoleGroups { get; set; }
        public string CountryCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Login { get; set; }
        public string Locale { get; set; }
        public string CorporateAccountIdentifier { get; set; }
        public string CorporateAccountId { get; set; }
        public List<Store> Stores { get; set; }
        public AuthenticationStatus AuthenticationStatus { get; set; }
        public string SessionToken { get; set; }
        public string Status { get; set; }
        public DateTimeOffset? SessionExpiresAt { get; set; }
    }
}
