/*
 * Contract for fetching the application configuration entries from the checklist API as a list of
 * response models.
 */
using System.Collections.Generic;
using Bratero.CustomerAuditApplication.ApiModel;

namespace Bratero.CustomerAuditApplication.CommonServices.Interfaces
{
    public interface IMG365APIChecklistClientService
    {
        System.Threading.Tasks.Task<List<ApplicationConfigurationResponseModel>> GetApplicationConfiguration();
    }
}
