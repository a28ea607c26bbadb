/*
 * JSON keys for a permission entry: page name, access and group name.
 */
namespace RalmeMex.Common
{
    public static class OktaPermissionJSONPropertyMapper
    {
        public const string PageName = "PageName";

        public const string Access = "Access";
        
        public const string GroupName = "GroupName";
    }
}
