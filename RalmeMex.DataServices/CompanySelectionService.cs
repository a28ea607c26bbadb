/*
 * Looks up the brand login entries for a company by posting its corporate name to the federated
 * company login service's list endpoint. It first cleans up the name, then builds a request whose
 * selection key depends on the configured environment, and sends it without authorization. The
 * success and failure callbacks overwrite a local list, so the caller gets the service's list, an
 * empty list or null.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace RalmeMex.DataServices
{
    public class CompanySelectionService : ICompanySelectionService
    {
        IPlatformSettings _platformSettings;
        Bratero.CustomerAuditApplication.Enum.MarketTypeEnum marketType;
        public CompanySelectionService(IPlatformSettings platformSettings)
        {
            _platformSettings = platformSettings;
        }
        public async Task<List<CompanyBrandLoginModel>> GetPoliciesWithCompanyName(string companyName)
        {
            if (!string.IsNullOrEmpty(companyName))
            {
                List<CompanyBrandLoginModel> companyBrandLoginModel;
                companyBrandLoginModel = new List<CompanyBrandLoginModel>();
                StringBuilder address = new StringBuilder(ServiceConfig.GetFederatedCompanyLoginUrls + "/GetList");
                // A curly right single quote becomes a straight apostrophe before sending, so
                // "O’Neil" is sent as "O'Neil".
                if (companyName.Contains(@"’"))
                {
                    companyName = companyName.Replace(@"’", @"'");
                }
                var request = new CompanyBrandLoginReqModel();
                request.CorporateName = companyName;
                // The comparison is exact and case-sensitive, so any value other than "PROD",
                // including "prod", selects the non-production key.
                if (ServiceConfig.Environment == "PROD")
                {
                    request.BasicKeyForBrandSelection =  "<PROD_BRAND_SELECTION_KEY>";
                }
                
                else
                {
                    request.BasicKeyForBrandSelection = "<BRAND_SELECTION_KEY>";
                  
                }
                try
                {
                    // The callbacks run on this instance's local variable, so the value returned
                    // below is whatever the last callback assigned.
                    await Rest.Post<List<CompanyBrandLoginModel>, CompanyBrandLoginReqModel>(address: address.ToString(), requestObject: request)
                            .WithTrackingIndicator("R1115").WithAuthorizationType(RestBuilder.CallAuthorizationType.None)
                            .WithSuccessAction(result =>
                            {
                                companyBrandLoginModel = result.ResultObject;
                            }
                            ).WithFailureAction(result =>
                            {
                                // On a failed response the method returns null rather than an
                                // empty list.
                                companyBrandLoginModel = null;
                            }
                            ).ExecuteAsync(false, 5);
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown. The method then returns the empty
                    // list created above, unless a callback had already replaced it.
                    ex.Log(GetType().FullName, nameof(GetPoliciesWithCompanyName));
                }
                return companyBrandLoginModel;
            }
            // A null or empty name returns null without any network call.
            return null;
        }
    
    }
}
