// Part of the web API stand-in: the reports a company offers on the device.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class ReportApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The checklist API answers a request at its root, as the reports page checks it is reachable.
            app.MapGet("/checklistapi", () => Results.Ok());

            // The company's reports in the language, as a ReportDetailsBase.
            app.MapGet("/checklistapi/api/GetReportsForMobile", (string corporateAccountIdentifier, string languageCode) => data.Answer(root =>
            {
                var reports = root.Items("Reports").Where(r => Json.Same(r.Text("CorporateAccountIdentifier"), corporateAccountIdentifier) && Json.Same(r.Text("LanguageCode"), languageCode))
                    .Select(r => r.DeepClone()).ToArray();
                return Json.Reply(new JsonObject { ["ReportDetails"] = new JsonArray(reports), ["IsReportAvailable"] = reports.Length > 0 });
            }));
        }
    }
}
