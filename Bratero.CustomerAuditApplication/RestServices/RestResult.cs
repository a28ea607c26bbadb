using System;
using System.Net;
using System.Net.Http;

namespace Bratero.CustomerAuditApplication.RestServices
{
    /// <summary>
    /// The outcome of one REST call: the reply, its body as text and as TResult, and the exception
    /// when the call could not be made. TRequest is the type of what was sent.
    /// </summary>
    public class RestResult<TResult, TRequest>
    {
        /// <summary>
        /// The tracking indicator the call was made with, for example "R1022".
        /// </summary>
        public string TrackingIndicator { get; set; }

        /// <summary>
        /// The method and address of the call, and the body sent unless content logging was
        /// excluded.
        /// </summary>
        public string SendContent { get; set; }

        /// <summary>
        /// Null when no reply arrived (offline, or the call threw).
        /// </summary>
        public HttpResponseMessage ResponseMessage { get; set; }

        /// <summary>
        /// The reply's status; 0 when no reply arrived.
        /// </summary>
        public HttpStatusCode StatusCode => ResponseMessage?.StatusCode ?? 0;

        public string ResultContent { get; set; }

        public TResult ResultObject { get; set; }

        public Exception ResultException { get; set; }

        /// <summary>
        /// True when the REST layer has already shown the user an alert for this reply (a 403
        /// that the caller did not take over with WithStatusResponse).
        /// </summary>
        public bool AlertMessageDisplayed { get; set; }

        /// <summary>
        /// Whether the call counted as a success (the success criteria, or a 2xx status).
        /// </summary>
        public bool RestCallSucceeded { get; set; }
    }
}
