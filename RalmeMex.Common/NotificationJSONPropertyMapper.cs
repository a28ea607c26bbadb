/*
 * JSON keys for a notification. MessageId and MessageIdentifier are separate keys, as are the UTC
 * date and the plain date-time, so check which one a payload carries.
 */
namespace RalmeMex.Common {
    public static class NotificationJSONPropertyMapper {
        public const string MessageId = "MessageId";

        public const string MessageIdentifier = "MessageIdentifier";

        public const string MessageTitle = "MessageTitle";

        public const string MessagePriority = "MessagePriority";

        public const string MessageDateUtc = "MessageDateUtc";

        public const string MessageDateTime = "MessageDateTime";

        public const string MessageText = "MessageText";

        public const string RtmDetail = "RtmDetail";
    }
}
