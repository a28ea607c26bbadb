/*
 * Wraps the store's user-management REST endpoints: listing users, creating, saving, activating
 * and deactivating users, setting passwords, and looking up and updating B2C user records. Each
 * public method builds a request with the Rest fluent builder, tags it with a tracking indicator,
 * and awaits ExecuteAsync. Success and failure callbacks on the builder show localized alerts
 * through the private DisplayAlert helper, which posts them to the UI main thread. Boolean results
 * come from the response message's IsSuccessStatusCode, and a missing response message counts as
 * failure. The list fetch and the B2C lookup scope their queries to
 * Settings.AssignedStoreIdentifier.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Net;
using System.Linq;
using System.Collections.Generic;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// Stateless: every method builds its own request, and the only shared input is static
    /// configuration such as ServiceConfig URLs and Settings.
    /// </summary>
    public class UserManagementService : IUserManagementService
    {
        /// <summary>
        /// Unlike the other calls, this one registers no connectivity precheck and no failure
        /// callback, and it returns the builder's ResultObject directly.
        /// </summary>
        public async Task<List<EBXUser>> GetEBXUsers()
        {
            // The store identifier is appended to the query as-is, and String.Format uses the
            // concatenated URL as its format string with string.Empty as the only argument.
            return (await Rest.Get<List<EBXUser>>(new Uri(String.Format(ServiceConfig.GetEBXUsersFetchUrl + "?customerLocation=" + Settings.AssignedStoreIdentifier, string.Empty)))
                .WithTrackingIndicator("R1054")
                .ExecuteAsync()).ResultObject;
        }

        /// <summary>
        /// Serializes the profile to JSON and posts it to the save-user endpoint. The result is
        /// true only when a response message exists and its status is 2xx. No response message, or
        /// any exception, shows an "unable to create user" alert and yields false.
        /// </summary>
        public async Task<bool> SaveUserDetails(OktaProfile userProfile)
        {
            bool isSuccess = false;
            var serializeResult = JsonConvert.SerializeObject(userProfile);
            var userContent = new StringContent(serializeResult, Encoding.UTF8, "application/json");

            try
            {
                var createResponse = await Rest.Post<string, StringContent>(ServiceConfig.SaveStoreNewUserUrl, userContent)
                .WithTrackingIndicator("R1055")
                .WithConnectivityPrecheck(true)
                .WithSendContentType(Bratero.CustomerAuditApplication.RestServices.RestBuilder.SendContentType.JsonCamelCase, res => userContent)
                .WithSuccessAction(async (res) =>
                {
                    await DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), AppConfig.Translate.GetValue("USER_SUBMISSION_SUCCESS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                })
                .WithFailureAction(async (res) =>
                {
                    // The failure callback dereferences ResponseMessage to read the status, then
                    // compares the numeric value: 422 selects the already-exists message, and any
                    // other code selects the generic submission failure.
                    var httpRes = Convert.ToInt32(res.ResponseMessage.StatusCode);

                    if (httpRes == 422)
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_ALREADY_EXISTS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));

                    }
                    else
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }

                }).ExecuteAsync();

                // Alerts for a normal reply already ran inside the callbacks, so this branch adds
                // an alert only when there was no reply.
                if (createResponse.ResponseMessage != null)
                {
                    isSuccess = createResponse.ResponseMessage.IsSuccessStatusCode;
                    return isSuccess;
                }
                else
                {
                    isSuccess = false;
                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("UNABLE_TO_CREATE_USER"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                }

            }
            catch (Exception ex)
            {
                // Logs with the class and method name, then still informs the user. isSuccess
                // remains false here.
                ex.Log(GetType().FullName, nameof(SaveUserDetails));
                await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("UNABLE_TO_CREATE_USER"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }

            return isSuccess;
        }

        /// <summary>
        /// Posts the JSON-serialized profile to the activate endpoint. Only failures show an alert;
        /// success is silent and is reported only through the return value.
        /// </summary>
        public async Task<bool> ActivateUser(OktaProfile userProfile)
        {
            var serializeResult = JsonConvert.SerializeObject(userProfile);
            var userContent = new StringContent(serializeResult, Encoding.UTF8, "application/json");

            var createResponse = await Rest.Post<StringContent, StringContent>(ServiceConfig.ActivateStoreUserUrl, userContent)
            .WithTrackingIndicator("R1058")
            .WithConnectivityPrecheck(true)
            .WithFailureAction(async (res) =>
            {
                await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }).ExecuteAsync();

            // ResponseMessage is null when no HTTP reply arrived, as handled in SaveUserDetails and
            // CreateNewUser.
            return createResponse.ResponseMessage?.IsSuccessStatusCode ?? false;
        }

        /// <summary>
        /// Same shape as ActivateUser, but it targets the deactivate endpoint with its own tracking
        /// indicator. A null response message yields false.
        /// </summary>
        public async Task<bool> DeactivateUser(OktaProfile userProfile)
        {
            var serializeResult = JsonConvert.SerializeObject(userProfile);
            var userContent = new StringContent(serializeResult, Encoding.UTF8, "application/json");

            var createResponse = await Rest.Post<StringContent, StringContent>(ServiceConfig.DeactivateStoreUserUrl, userContent)
            .WithTrackingIndicator("R1057")
            .WithConnectivityPrecheck(true)
            .WithFailureAction(async (res) =>
            {
                await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }).ExecuteAsync();

            return createResponse.ResponseMessage?.IsSuccessStatusCode ?? false;
        }

        /// <summary>
        /// Passes the password-change object itself, leaving serialization to the builder rather
        /// than pre-building StringContent.
        /// </summary>
        public async Task<bool> SetUserPassword(BrateroPasswordChange brateroPasswordChange)
        {
            var createResponse = await Rest.Post<BrateroPasswordChange>(ServiceConfig.SetStoreUserPasswordUrl, brateroPasswordChange)
                .WithTrackingIndicator("R1059")
                .WithConnectivityPrecheck(true)
                .WithFailureAction(async (res) =>
                {
                    // A 403 status is shown as "password already exists". Every other failing
                    // status gets the generic submission-failed message.
                    var httpRes = Convert.ToInt32(res.ResponseMessage.StatusCode);

                    if (httpRes == 403)
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_PASSWORD_ALREADYEXIST"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));

                    }
                    else
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                }).ExecuteAsync();

            return createResponse.ResponseMessage?.IsSuccessStatusCode ?? false;
        }
        /// <summary>
        /// Fills an empty title or button label with translated defaults. It shows nothing at all
        /// when the message is null or empty. BeginInvokeOnMainThread only queues the alert, so the
        /// returned task completes before the user sees or dismisses it, and awaiting callers never
        /// wait for dismissal.
        /// </summary>
        private static async Task DisplayAlert(string title, string message, string ok)
        {
            if (string.IsNullOrEmpty(title))
            {
                title = AppConfig.Translate.GetValue("CONNECTION_ERROR_TITLE");
            }
            if (string.IsNullOrEmpty(ok))
            {
                ok = AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK");
            }

            if (!string.IsNullOrEmpty(message))
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert(title, message, ok);
                });
            }
        }

        /// <summary>
        /// PUTs the profile to the CreateNewUser base URL plus "/v1". Results: a list deserialized
        /// from a 300 (Ambiguous) reply; null after any other failure; an empty list when the call
        /// succeeds or no callback runs.
        /// </summary>
        public async Task<List<B2CUpdateAPIResponse>> UpdateB2CUserDetailsAsync(OktaProfile userProfile)
        {
            List<B2CUpdateAPIResponse> resp = new List<B2CUpdateAPIResponse>();

            await Rest.Put<string, OktaProfile>(new Uri(ServiceConfig.CreateNewUser + "/" + "v1"), userProfile)
                    .WithTrackingIndicator("R1124")
                    .WithConnectivityPrecheck(true)
                    .WithStatusResponse(HttpStatusCode.Ambiguous, async (res) =>
                    {
                        // The 300 body is read from ResultContent and parsed as a list of update
                        // responses; an empty body or "null" body leaves resp null.
                        resp = JsonConvert.DeserializeObject<List<B2CUpdateAPIResponse>>(res.ResultContent);
                    })
                    .WithFailureAction(async (res) =>
                    {
                        // Excludes 300 so that a 300 reply, if it also reaches the failure path,
                        // keeps its parsed list and shows no error alert.
                        if (res.StatusCode != HttpStatusCode.Ambiguous)
                        {
                            await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                            resp = null;
                        }
                    }).ExecuteAsync();

            return resp;
        }

        /// <summary>
        /// Mirrors SaveUserDetails but posts the OktaProfile object to the CreateNewUser endpoint
        /// for the builder to serialize. Both 422 and 409 map to the already-exists alert.
        /// </summary>
        public async Task<bool> CreateNewUser(OktaProfile userProfile)
        {
            bool isSuccess = false;

            try
            {
                var createResponse = await Rest.Post<OktaProfile>(ServiceConfig.CreateNewUser, userProfile)
                .WithTrackingIndicator("R1118")
                .WithConnectivityPrecheck(true)
                .WithSuccessAction(async (res) =>
                {
                    await DisplayAlert(AppConfig.Translate.GetValue("SUCCESS_ALERT_SUCCESS"), AppConfig.Translate.GetValue("USER_SUBMISSION_SUCCESS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                })
                .WithFailureAction(async (res) =>
                {
                    var httpRes = Convert.ToInt32(res.ResponseMessage.StatusCode);

                    if (httpRes == 422)
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_ALREADY_EXISTS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                    else if (httpRes == 409)
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_ALREADY_EXISTS"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                    else
                    {
                        await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("USER_SUBMISSION_FAILED"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    }
                }).ExecuteAsync();

                // When this reply is present, its 2xx check is the whole result, and no further
                // alert is shown here because the callbacks already showed one.
                if (createResponse.ResponseMessage != null)
                {
                    isSuccess = createResponse.ResponseMessage.IsSuccessStatusCode;
                    return isSuccess;
                }
                else
                {
                    isSuccess = false;
                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("UNABLE_TO_CREATE_USER"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                }

            }
            catch (Exception ex)
            {
                // Any exception thrown while building or executing the request lands here, and the
                // method returns false.
                ex.Log(GetType().FullName, nameof(CreateNewUser));
                await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("UNABLE_TO_CREATE_USER"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
            }

            return isSuccess;
        }

        /// <summary>
        /// Queries users by email and store. A null email is sent as an empty value, and the email
        /// is URL-escaped while the store identifier is not. Returns the first match, or null when
        /// there is no match, on failure, or when no callback runs.
        /// </summary>
        public async Task<B2CUser> GetB2CUserDetailsAsync(string email)
        {
            List<B2CUser> b2CUser = new List<B2CUser>();

            await Rest.Get<List<B2CUser>>(new Uri(ServiceConfig.CreateNewUser + "?" + "email" + "=" + Uri.EscapeDataString(email ?? string.Empty) + "&" + "serviceLocation" + "=" + Settings.AssignedStoreIdentifier))
                .WithTrackingIndicator("R1123")
                .WithConnectivityPrecheck(true)
                .WithSuccessAction(res =>
                {
                    // A list with entries is kept as-is, and a null or empty list becomes null.
                    // For example, two matches return the first one, and zero matches return null.
                    b2CUser = res.ResultObject?.Count > 0 ? res.ResultObject : null;
                })
                .WithFailureAction(async res =>
                {
                    await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("SERVER_ERR"), AppConfig.Translate.GetValue("SUCCESS_ALERT_OK"));
                    // Nulling after the alert makes the method return null, rather than relying on
                    // the initial empty list.
                    b2CUser = null;
                })
                    .ExecuteAsync();
            // FirstOrDefault on the initial empty list also gives null, so a caller cannot
            // distinguish "not found" from "no callback ran".
            return b2CUser?.FirstOrDefault();
        }
    }
}
