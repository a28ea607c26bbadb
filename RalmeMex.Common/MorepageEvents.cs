/*
 * Menu entries on the More page, numbered from 0 to 6 in the order listed.
 */
namespace RalmeMex.Common
{
    public enum MorepageEvents
    {
        Notification,
        UserManagement,
        Settings,
        About,
        ContactUs,
        Logout,
        EnterpriseCorrectiveAction
    }
}
