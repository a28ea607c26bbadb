using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RalmeMex.Common;
using RalmeMex.DataServices;
using Xamarin.Forms;

namespace Bratero.CustomerAuditApplication.RestServices
{
    /// <summary>
    /// One REST call, set up fluently (Rest.Get/Post/Put/Delete, then With... calls) and made by
    /// ExecuteAsync, which calls the success, failure, exception or status action with the result.
    /// </summary>
    public class RestBuilder<TResult, TRequest> : RestBuilder
    {
        private readonly HttpMethod _method;
        private readonly Uri _address;
        private readonly TRequest _requestObject;
        private readonly bool _hasBody;
        private readonly Dictionary<HttpStatusCode, Action<RestResult<TResult, TRequest>>> _statusActions = new Dictionary<HttpStatusCode, Action<RestResult<TResult, TRequest>>>();

        private string _trackingIndicator = string.Empty;
        private bool _connectivityPrecheck;
        private Action<RestResult<TResult, TRequest>> _offlineAction;
        private Action<RestResult<TResult, TRequest>> _successAction;
        private Action<RestResult<TResult, TRequest>> _failureAction;
        private Action<RestResult<TResult, TRequest>> _exceptionAction;
        private Func<RestResult<TResult, TRequest>, bool> _successCriteria;
        private TResult _defaultResultObject;
        private CallAuthorizationType _authorizationType = CallAuthorizationType.Bearer;
        private string _sharedAccessSignature;
        private bool _excludeContentLogging;
        private SendContentType _sendContentType = SendContentType.JSON;
        private Func<TRequest, HttpContent> _contentBuilder;

        public RestBuilder(HttpMethod method, Uri address, TRequest requestObject, bool hasBody)
        {
            _method = method;
            _address = address;
            _requestObject = requestObject;
            _hasBody = hasBody;
        }

        /// <summary>
        /// Names the call in logs, results and alerts, for example "R1022".
        /// </summary>
        public RestBuilder<TResult, TRequest> WithTrackingIndicator(string trackingIndicator)
        {
            _trackingIndicator = trackingIndicator;
            return this;
        }

        /// <summary>
        /// Checks the connection before the call. When offline the call is not made: the offline
        /// action is called with the (empty) result, or, without one, an OfflineException is thrown.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithConnectivityPrecheck(bool connectivityPrecheck = true, Action<RestResult<TResult, TRequest>> offlineAction = null)
        {
            _connectivityPrecheck = connectivityPrecheck;
            _offlineAction = offlineAction;
            return this;
        }

        public RestBuilder<TResult, TRequest> WithSuccessAction(Action<RestResult<TResult, TRequest>> successAction)
        {
            _successAction = successAction;
            return this;
        }

        /// <summary>
        /// Called when the reply does not count as a success, and when the call throws and no
        /// exception action is set.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithFailureAction(Action<RestResult<TResult, TRequest>> failureAction)
        {
            _failureAction = failureAction;
            return this;
        }

        /// <summary>
        /// Called when the call throws; ResultException holds the exception.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithExceptionAction(Action<RestResult<TResult, TRequest>> exceptionAction)
        {
            _exceptionAction = exceptionAction;
            return this;
        }

        /// <summary>
        /// Called for a reply with this status, before the success or failure action. A null
        /// action only takes the status over, so the layer shows no alert of its own for it.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithStatusResponse(HttpStatusCode statusCode, Action<RestResult<TResult, TRequest>> statusAction)
        {
            _statusActions[statusCode] = statusAction;
            return this;
        }

        /// <summary>
        /// Decides which replies count as a success; without it any 2xx status does.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithSuccessCriteria(Func<RestResult<TResult, TRequest>, bool> successCriteria)
        {
            _successCriteria = successCriteria;
            return this;
        }

        /// <summary>
        /// The ResultObject to keep when the reply gives none.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithDefaultResultObject(TResult defaultResultObject)
        {
            _defaultResultObject = defaultResultObject;
            return this;
        }

        /// <summary>
        /// False sends the call without the bearer token.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithAuthorizationRequired(bool authorizationRequired)
        {
            _authorizationType = authorizationRequired ? CallAuthorizationType.Bearer : CallAuthorizationType.None;
            return this;
        }

        public RestBuilder<TResult, TRequest> WithAuthorizationType(CallAuthorizationType authorizationType)
        {
            _authorizationType = authorizationType;
            return this;
        }

        /// <summary>
        /// Sends the shared access signature as the Authorization header instead of a bearer token.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithSASAuthorization(string sharedAccessSignature)
        {
            _sharedAccessSignature = sharedAccessSignature;
            _authorizationType = CallAuthorizationType.SharedAccessSignature;
            return this;
        }

        /// <summary>
        /// Keeps the request body out of logs and of SendContent (for example credentials).
        /// </summary>
        public RestBuilder<TResult, TRequest> WithExcludeContentLogging(bool excludeContentLogging = true)
        {
            _excludeContentLogging = excludeContentLogging;
            return this;
        }

        /// <summary>
        /// Sets how the body is made; the builder, when given, makes the content from the request
        /// object.
        /// </summary>
        public RestBuilder<TResult, TRequest> WithSendContentType(SendContentType sendContentType, Func<TRequest, HttpContent> contentBuilder = null)
        {
            _sendContentType = sendContentType;
            _contentBuilder = contentBuilder;
            return this;
        }

        /// <summary>
        /// Makes the call for the signed-in user.
        /// </summary>
        public Task<RestResult<TResult, TRequest>> CurrentUser_ExecuteAsync()
        {
            return ExecuteAsync();
        }

        /// <summary>
        /// Makes the call and calls the actions with its result. With retryOnFail a call that
        /// throws or gets a 408, 429 or 5xx reply is tried again a second later, up to retryCount
        /// attempts in all.
        /// </summary>
        public async Task<RestResult<TResult, TRequest>> ExecuteAsync(bool retryOnFail = false, int retryCount = 5)
        {
            var result = NewResult();

            if (_connectivityPrecheck && !IsOnline())
            {
                Trace(_trackingIndicator, $"{_method} {_address} not sent: offline");
                if (_offlineAction == null)
                {
                    throw new OfflineException($"Unable to reach {_address} ({_trackingIndicator}) as there is no connection to the internet.", null);
                }

                _offlineAction(result);
                return result;
            }

            var attempts = retryOnFail ? Math.Max(1, retryCount) : 1;
            for (var attempt = 1; attempt <= attempts; attempt++)
            {
                result = await SendAsync();
                if (attempt == attempts || !IsTransientFailure(result))
                {
                    break;
                }

                await Task.Delay(TimeSpan.FromSeconds(1));
            }

            Dispatch(result);
            return result;
        }

        private RestResult<TResult, TRequest> NewResult()
        {
            return new RestResult<TResult, TRequest>
            {
                TrackingIndicator = _trackingIndicator,
                SendContent = $"{_method} {_address}",
                ResultObject = _defaultResultObject
            };
        }

        private static bool IsTransientFailure(RestResult<TResult, TRequest> result)
        {
            if (result.ResponseMessage == null)
            {
                return true;
            }

            var status = (int)result.StatusCode;
            return status == 408 || status == 429 || status >= 500;
        }

        private async Task<RestResult<TResult, TRequest>> SendAsync()
        {
            var result = NewResult();
            try
            {
                var request = new HttpRequestMessage(_method, _address);
                if (_hasBody)
                {
                    request.Content = MakeContent(out var bodyText);
                    if (!_excludeContentLogging && bodyText != null)
                    {
                        result.SendContent += " " + bodyText;
                    }
                }

                await AddHeadersAsync(request, _authorizationType, _sharedAccessSignature);

                result.ResponseMessage = await Client.SendAsync(request);
                result.ResultContent = result.ResponseMessage.Content == null ? null : await result.ResponseMessage.Content.ReadAsStringAsync();
                Trace(_trackingIndicator, $"{result.SendContent} -> {(int)result.StatusCode}");
            }
            catch (Exception ex)
            {
                result.ResultException = ex;
                Trace(_trackingIndicator, $"{result.SendContent} failed: {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// The body: the caller's content builder, content given as the request object, a string
        /// as it is, or the object as JSON.
        /// </summary>
        private HttpContent MakeContent(out string bodyText)
        {
            bodyText = null;
            if (_contentBuilder != null)
            {
                return _contentBuilder(_requestObject);
            }

            if (_requestObject == null)
            {
                return null;
            }

            if (_requestObject is HttpContent content)
            {
                return content;
            }

            if (_requestObject is string text)
            {
                bodyText = text;
            }
            else
            {
                var settings = new JsonSerializerSettings();
                if (_sendContentType == SendContentType.JsonCamelCase)
                {
                    settings.ContractResolver = new CamelCasePropertyNamesContractResolver();
                }

                bodyText = JsonConvert.SerializeObject(_requestObject, settings);
            }

            return new StringContent(bodyText, Encoding.UTF8, "application/json");
        }

        private void Dispatch(RestResult<TResult, TRequest> result)
        {
            if (result.ResponseMessage == null)
            {
                (_exceptionAction ?? _failureAction)?.Invoke(result);
                return;
            }

            ReadResultObject(result);

            if (_statusActions.TryGetValue(result.StatusCode, out var statusAction))
            {
                statusAction?.Invoke(result);
            }
            else if (result.StatusCode == HttpStatusCode.Forbidden)
            {
                ShowForbiddenAlert();
                result.AlertMessageDisplayed = true;
            }

            result.RestCallSucceeded = result.ResultException == null
                && (_successCriteria != null ? _successCriteria(result) : result.ResponseMessage.IsSuccessStatusCode);

            if (result.RestCallSucceeded)
            {
                _successAction?.Invoke(result);
            }
            else
            {
                _failureAction?.Invoke(result);
            }
        }

        /// <summary>
        /// Reads ResultObject from the reply: the reply itself, its text, or its JSON. A body that
        /// is not the expected JSON fails a 2xx reply; on other replies it is left unread.
        /// </summary>
        private void ReadResultObject(RestResult<TResult, TRequest> result)
        {
            var type = typeof(TResult);
            if (type == typeof(HttpResponseMessage))
            {
                result.ResultObject = (TResult)(object)result.ResponseMessage;
                return;
            }

            if (typeof(HttpContent).IsAssignableFrom(type) || string.IsNullOrWhiteSpace(result.ResultContent))
            {
                return;
            }

            if (type == typeof(string))
            {
                result.ResultObject = (TResult)(object)result.ResultContent;
                return;
            }

            try
            {
                result.ResultObject = JsonConvert.DeserializeObject<TResult>(result.ResultContent);
            }
            catch (JsonException ex)
            {
                if (result.ResponseMessage.IsSuccessStatusCode)
                {
                    result.ResultException = ex;
                }
            }
        }

        /// <summary>
        /// Tells the user that the service refused the call; the alert is not waited for.
        /// </summary>
        private void ShowForbiddenAlert()
        {
            var title = AppConfig.Translate.GetValue("UNAUTHORISED");
            var message = AppConfig.Translate.GetValue("LOGIN_ALERT_UNAUTHORIZED_ERROR") + Environment.NewLine + _trackingIndicator + "-403";
            var ok = AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK");
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Caught here, on the main thread, where the alert runs.
                try
                {
                    var page = Application.Current?.MainPage;
                    if (page != null)
                    {
                        await page.DisplayAlert(title, message, ok);
                    }
                }
                catch (Exception ex)
                {
                    Trace(_trackingIndicator, "403 alert not shown: " + ex.Message);
                }
            });
        }
    }
}
