/*
 * Notification actions numbered from 1, so 0 matches no member.
 */
namespace RalmeMex.Common {
    public enum NotificationAction {
        Read = 1, 
        Delete = 2,
        Opened = 3
    }
}
