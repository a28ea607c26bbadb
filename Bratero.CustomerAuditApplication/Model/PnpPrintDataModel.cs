using System;

namespace Bratero.CustomerAuditApplication.Model
{
    /// <summary>
    /// What the print app is handed, as JSON, to print a label: the department and food item, the
    /// page it came from, and the app, environment and access token it may call the services with.
    /// </summary>
    public class PnpPrintDataModel
    {
        public string DepartmentId { get; set; }

        public string DepartmentName { get; set; }

        public string FoodItemId { get; set; }

        public string FoodItemName { get; set; }

        public string NavigatedFromPageName { get; set; }

        public string App { get; set; }

        public string Environment { get; set; }

        public string AccessToken { get; set; }

        public DateTime AccessTokenExpiration { get; set; }

        public string ValidateB2CAccessTokenApi { get; set; }

        public bool IsB2CLogin { get; set; }
    }
}
