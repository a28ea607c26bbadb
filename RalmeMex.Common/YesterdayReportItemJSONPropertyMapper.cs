/*
 * Key strings for one yesterday report item: list key, name and type, device and server submit
 * times, expiration status, question compliance, file name and Questions. Values equal member
 * names.
 */
namespace RalmeMex.Common
{
    public static class YesterdayReportItemJSONPropertyMapper
    {
        public const string ListKey = "ListKey";
        public const string ListName = "ListName";
        public const string ListType = "ListType";
        public const string SubmittedDeviceTime = "SubmittedDeviceTime";
        public const string SubmittedServerTime = "SubmittedServerTime";
        public const string ListExpirationStatus = "ListExpirationStatus";
        public const string QuestionCompliant = "QuestionCompliant";
        public const string FileName = "FileName";
        public const string Questions = "Questions";
    }
}
