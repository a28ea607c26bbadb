/*
 * Carries the values a deep link passes in: department and food item choice, the page it came
 * from, and B2C login tokens with their expiry, app, environment, validation endpoint and
 * username.
 */
using System;

namespace RalmeMex.Models
{
    public class DeeplinkModel
    {
        public string DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string FoodItemName { get; set; }
        public string FoodItemId { get; set; }
        public string NavigatedFromPageName { get; set; }
        public bool IsB2CLogin { get; set; }
        public string AccessToken { get; set; }
        public string IdToken { get; set; }
        public string App { get; set; }
        public string Environment { get; set; }
        public DateTime AccessTokenExpiration { get; set; }
        public string ValidateB2CAccessTokenApi { get; set; }
        public string Username { get; set; }
        public long ExpriyTokeninsec { get; set; }
    }
}
