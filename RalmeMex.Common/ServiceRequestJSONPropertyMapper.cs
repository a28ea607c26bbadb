/*
 * Key strings for a service request: emergency and next-business-day flags, contact names and
 * phones, store name, number and department, and address fields. Each value equals its member
 * name, but the value is the key, so renaming only a member leaves the key text unchanged.
 */
namespace RalmeMex.Common
{
    public static class ServiceRequestJSONPropertyMapper
    {
        public const string IsEmergency = "IsEmergency";
        public const string WaitUntilNextBusinessDay = "WaitUntilNextBusinessDay";
        public const string FirstName = "FirstName";
        public const string LastName = "LastName";
        public const string Phone = "Phone";
        public const string AlternatePhone = "AlternatePhone";
        public const string StoreName = "StoreName";
        public const string Address = "Address";
        public const string City = "City";
        /// <summary>
        /// ZIP is the only all-uppercase key in this set.
        /// </summary>
        public const string ZIP = "ZIP";
        public const string NatureOfRequest = "NatureOfRequest";
        public const string StoreNumber = "StoreNumber";
        public const string StoreDepartment = "StoreDepartment";
        public const string State = "State";        
    }
}
