namespace Bratero.CustomerAuditApplication.ApiModel
{
    /// <summary>
    /// One server-side application setting, for example the entry named "ApplicationVersion"
    /// whose value is the lowest app version the API accepts.
    /// </summary>
    public class ApplicationConfigurationResponseModel
    {
        public string ConfigurationName { get; set; }

        public string ConfigurationValue { get; set; }
    }
}
