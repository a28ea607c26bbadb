/*
 * Holds the message keys of a custom payload. MessageId and MessageIdentifier are two distinct
 * keys, and each value equals its constant name through nameof.
 */
namespace RalmeMex.Common
{
    public static class CustomPayloadJSONPropertyMapperNameConstants
    {
        public const string MessageId = nameof(MessageId);
        public const string MessageIdentifier = nameof(MessageIdentifier);
        public const string MessageDateTime = nameof(MessageDateTime);
        public const string MessageTitle = nameof(MessageTitle);
        public const string MessagePriority = nameof(MessagePriority);
        public const string MessageText = nameof(MessageText);
    }
}
