/*
 * Priorities numbered 1 to 3 in rising order, so numeric comparison follows urgency; 0 matches no
 * member.
 */
namespace RalmeMex.Common {
    public enum NotificationPriority {
        Low = 1, 
        Normal = 2, 
        High = 3
    }
}
