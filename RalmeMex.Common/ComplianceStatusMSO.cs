/*
 * Holds three compliance status strings; the NotCompliant value is Not Compliant, with a space.
 */
namespace RalmeMex.Common
{
    public static class ComplianceStatusMSO
    {
        public const string Compliant = "Compliant";
        public const string NotCompliant = "Not Compliant";
        public const string Expired = "Expired";
    }
}
