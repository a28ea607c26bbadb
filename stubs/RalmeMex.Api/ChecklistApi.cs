// Part of the web API stand-in: the checklist API's checklist side. A store's checklist templates (one
// ChecklistDetailsBase a store), the templates it deleted, the checklists submitted in it, and the
// workflow instances the app creates and ends.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class ChecklistApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            app.MapGet("/checklistapi/api/Checklist/Templates", (string locationIdentifier) => data.Answer(root =>
            {
                var store = StoreApi.Store(root, locationIdentifier);
                return store == null ? Results.NotFound() : Json.Reply(store["Templates"] ?? new JsonObject());
            }));

            app.MapGet("/checklistapi/api/Checklist/DeletedTemplates", (string locationIdentifier) => data.Answer(root =>
                Json.Reply(StoreApi.Store(root, locationIdentifier)?["DeletedTemplates"] ?? new JsonObject { ["InstanceIdentifier"] = new JsonArray() })));

            // The checklists submitted in the store, as ScoredChecklistDetails.
            app.MapGet("/checklistapi/api/Checklist/SubmittedChecklists", (string locationIdentifier) => data.Answer(root =>
                Json.Reply(new JsonArray(root.Items("Checklists").Where(c => Json.Same(c.Text("LocationIdentifier"), locationIdentifier))
                    .Select((c, index) => (JsonNode)new JsonObject
                    {
                        ["Key"] = index + 1,
                        ["SubmittedListId"] = index + 1,
                        ["InstanceIdentifier"] = c.Text("InstanceIdentifier"),
                        ["AutoListInstanceIdentifier"] = c.Text("AssociatedMasterChecklistIdentifier"),
                        ["ListExpiration"] = c["ExpirationTime"]?.DeepClone(),
                    }).ToArray()))));

            // Workflow instances are kept; none of them repeats one held before, so the reply names none to delete.
            app.MapPost("/checklistapi/api/CreateWorkflowInstancesUrl", async (HttpRequest request) =>
            {
                var instances = await Json.Body(request);
                return data.Change(root =>
                {
                    root.List("WorkflowInstances").Add(instances);
                    return Json.Reply(new JsonArray());
                });
            });

            app.MapPost("/checklistapi/api/EndBatchWorkFlow", async (HttpRequest request) =>
            {
                var ended = await Json.Body(request) as JsonArray ?? new JsonArray();
                return data.Change(root =>
                {
                    foreach (var id in ended)
                    {
                        root.List("EndedWorkflowInstances").Add(id?.DeepClone());
                    }

                    return Json.Reply("ended");
                });
            });
        }
    }
}
