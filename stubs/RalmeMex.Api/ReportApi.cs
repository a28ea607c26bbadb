// Part of the web API stand-in: the reports a company offers on the device, the address of an embedded
// report, and the checklist report download: the departments and checklists submitted in a store
// between two dates, and the report of those checklists as a file.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class ReportApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The reports home probes the checklist API before it opens a report.
            app.MapGet("/checklistapi", () => Results.Ok());

            // The company's reports in the language, as a ReportDetailsBase.
            app.MapGet("/checklistapi/api/GetReportsForMobile", (string corporateAccountIdentifier, string languageCode) => data.Answer(root =>
            {
                var reports = root.Items("Reports").Where(r => Json.Same(r.Text("CorporateAccountIdentifier"), corporateAccountIdentifier) && Json.Same(r.Text("LanguageCode"), languageCode))
                    .Select(r => r.DeepClone()).ToArray();
                foreach (var report in reports)
                {
                    ((JsonObject)report).Remove("Embed");
                }

                return Json.Reply(new JsonObject { ["ReportDetails"] = new JsonArray(reports), ["IsReportAvailable"] = reports.Length > 0 });
            }));

            // A report's embedding (a PowerBIReportModel): its address and settings from the data, with a
            // new access token that lasts as long as a sign-in token.
            app.MapGet("/checklistapi/api/PowerBILoginURLV2", (string reportId, string userName, string languageCode) => data.Answer(root =>
            {
                var report = root.Items("Reports").FirstOrDefault(r => r.Text("ReportId") == reportId && Json.Same(r.Text("LanguageCode"), languageCode));
                if (report?["Embed"] is not JsonObject embed || Sessions.User(root, userName) == null)
                {
                    return Results.NotFound();
                }

                var model = (JsonObject)embed.DeepClone();
                model["EmbededAccessToken"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
                model["EmdededExpiration"] = DateTime.UtcNow.AddSeconds(int.TryParse(root.Text("TokenLifetimeSeconds"), out var seconds) ? seconds : 3600).ToString("o");
                model["EmbededReportId"] = reportId;
                model["EmbedReportLangunagecode"] = report.Text("LanguageCode");
                return Json.Reply(model);
            }));

            // The departments and checklists submitted in the store between the dates, as a ChecklistAreaMetadata.
            app.MapGet("/checklistapi/api/DownloadChecklistAreaMetadataURL", (string locationIdentifier, string fromDate, string toDate, string languageCode) => data.Answer(root =>
            {
                var report = new ChecklistReport(root, languageCode);
                var submitted = report.Submitted(locationIdentifier, fromDate, toDate).ToList();
                return Json.Reply(new JsonObject
                {
                    ["ChecklistAreaNames"] = new JsonArray(submitted.GroupBy(c => c.Text("ListAreaTextId")).Select(area => (JsonNode)new JsonObject
                    {
                        ["AreaTextId"] = int.Parse(area.Key),
                        ["AreaName"] = report.AreaName(area.First()),
                    }).ToArray()),
                    ["ChecklistNames"] = new JsonArray(submitted.GroupBy(c => (c.Text("ListKey"), c.Text("ListAreaTextId"))).Select(list => (JsonNode)new JsonObject
                    {
                        ["ListId"] = int.Parse(list.Key.Item1),
                        ["AreaTextId"] = int.Parse(list.Key.Item2),
                        ["ListName"] = report.ListName(list.First()),
                    }).ToArray()),
                });
            }));

            // The report of the submitted checklists that the parameters ([{Name, Value}], a name given once
            // for each value) choose, in the format asked (XLSX, CSV or PDF), as base64 text.
            app.MapPost("/checklistapi/api/DownloadPaginatedChecklistReportURL", async (HttpRequest request, string format, string languageCode) =>
            {
                var parameters = (await Json.Body(request) as JsonArray ?? new JsonArray()).OfType<JsonObject>()
                    .ToLookup(p => p.Text("Name"), p => p.Text("Value"), StringComparer.OrdinalIgnoreCase);
                return data.Answer(root =>
                {
                    var report = new ChecklistReport(root, languageCode);
                    var rows = report.Rows(report.Submitted(parameters["ServiceLocationID"].FirstOrDefault(), parameters["StartDate"].FirstOrDefault(), parameters["EndDate"].FirstOrDefault())
                        .Where(c => parameters["Department"].Contains(c.Text("ListAreaTextId")) && parameters["ChecklistName"].Contains(c.Text("ListKey"))
                            && parameters["Status"].Contains(ChecklistReport.Status(c))), parameters["IsQuestionRequired"].ToHashSet(StringComparer.OrdinalIgnoreCase));
                    var file = ChecklistReport.File(rows, format);
                    return file == null ? Results.BadRequest() : Results.Text(Convert.ToBase64String(file), "text/plain");
                });
            });
        }
    }
}
