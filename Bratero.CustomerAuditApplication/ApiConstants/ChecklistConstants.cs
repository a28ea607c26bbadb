namespace Bratero.CustomerAuditApplication.ApiConstants
{
    /// <summary>
    /// Paths of the checklist API, appended to the service configuration's
    /// ChecklistAPIBaseAddress.
    /// </summary>
    public static class ChecklistConstants
    {
        public const string GetApplicationConfiguration = "/api/ApplicationConfiguration";
    }
}
