/*
 * Fetches the timezone list from the configured REST endpoint and, when the response holds at
 * least one entry, replaces the locally stored TimezoneDetails rows with it and returns it. A null
 * or empty response leaves the local table untouched and returns an empty list. A failed call is
 * turned into a thrown exception that carries the failure's message and inner exception.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Common.Core;

namespace RalmeMex.DataServices
{
    public class TimeZoneInformationService : ITimeZoneInformationService
    {
        public async Task<List<TimezoneDetails>> GetAllTimezones()
        {
            var timezones = new List<TimezoneDetails>();

            await Rest.Get<List<TimezoneDetails>>(AppConfig.ServiceConfig.GetAllTimezones).WithTrackingIndicator("R1120").
                WithSuccessAction(res =>
                {
                    if (res != null && res.ResultObject.Count > 0)
                    {
                        timezones = res.ResultObject;
                        // The table is cleared before the insert so that old rows are not kept
                        // alongside the downloaded set. The delete and the insert are each passed
                        // to Utility.AttemptAndRetry with 9 as the retry argument.
                        Utility.AttemptAndRetry(()=>MGMDatabase.DbConnection.DeleteAll<TimezoneDetails>(), 9);
                        Utility.AttemptAndRetry(() => MGMDatabase.DbConnection.InsertAll(res.ResultObject, true), 9);
                    }
                      
                }).WithFailureAction(res =>
                {
                    throw new System.Exception(res.ResultException.Message, res.ResultException.InnerException);
                }).ExecuteAsync(false, 5);
            return timezones;
        }
    }
}
