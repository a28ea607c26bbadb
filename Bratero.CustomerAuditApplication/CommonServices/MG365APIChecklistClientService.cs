/*
 * Fetches the application configuration list from the checklist API for callers such as the
 * version check. It issues one POST to the configured base address plus the configuration path and
 * returns the deserialized list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.ApiModel;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;

namespace Bratero.CustomerAuditApplication.CommonServices
{
    public class MG365APIChecklistClientService : IMG365APIChecklistClientService
    {
        public async System.Threading.Tasks.Task<List<ApplicationConfigurationResponseModel>> GetApplicationConfiguration()
        {
            // The request body is an empty string, so the service takes no filter. The awaited
            // result's ResultObject is returned as is, so callers must handle whatever that holds
            // when the call fails.
            return (await new Uri(AppConfig.ServiceConfig.ChecklistAPIBaseAddress + CustomerAuditApplication.ApiConstants.ChecklistConstants.GetApplicationConfiguration)
                            .Post<List<ApplicationConfigurationResponseModel>, string>(string.Empty)
                            .WithTrackingIndicator("R1062")
                            .ExecuteAsync(false, 5))
                            .ResultObject;
        }
    }
}
