/*
 * Status texts; NonCompliant reads Noncompliant with lowercase c, so an ordinal match needs that
 * casing.
 */
namespace RalmeMex.Common
{
    public static class YesterdayReportValues
    {
        public const string Compliant = "Compliant";
        public const string NonCompliant = "Noncompliant";
        public const string Expired = "Expired";
        public const string NotExpired = "NotExpired";
    }
}
