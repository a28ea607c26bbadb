// Stands in for Symbol.XamarinEMDK.EMDKResults: the outcome of an EMDK request.
namespace Symbol.XamarinEMDK
{
    public class EMDKResults : Java.Lang.Object
    {
        public EMDKResults(STATUS_CODE statusCode, string extendedStatusMessage)
        {
            StatusCode = statusCode;
            ExtendedStatusMessage = extendedStatusMessage;
        }

        public STATUS_CODE StatusCode { get; }

        public string ExtendedStatusMessage { get; }

        public enum STATUS_CODE
        {
            Success = 0,
            Failure = 1,
        }
    }
}
