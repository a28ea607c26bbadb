// Part of the web API stand-in: the checklist API's checklist side. A store's checklist templates (one
// ChecklistDetailsBase a store) with the child questions of their trigger questions, the templates it
// deleted, the checklists submitted in it (kept by the Event Hub side) with their history, stored
// copies and reviews, the questions marked not available, and the workflow instances the app creates
// and ends.
using System;
using System.Linq;
using System.Collections.Generic;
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

            // The child questions (with their answers, actions and food items) of the trigger questions asked.
            app.MapPost("/checklistapi/api/Checklist/ChildDetails", async (HttpRequest request, string locationIdentifier) =>
            {
                var triggers = ((await Json.Body(request)) as JsonArray ?? new JsonArray()).Select(t => t?.ToString()).ToHashSet();
                return data.Answer(root =>
                {
                    var children = StoreApi.Store(root, locationIdentifier)?["ChildDetails"] as JsonObject ?? new JsonObject();
                    var reply = new JsonObject();
                    foreach (var list in children)
                    {
                        reply[list.Key] = new JsonArray(children.Items(list.Key).Where(c => triggers.Contains(c.Text("TriggerQuestionID") ?? c.Text("TriggerQuestionKey")))
                            .Select(c => c.DeepClone()).ToArray());
                    }

                    return Json.Reply(reply);
                });
            });

            // The checklists submitted in the store, as ScoredChecklistDetails; each kept one stays elected.
            app.MapGet("/checklistapi/api/Checklist/SubmittedChecklists", (string locationIdentifier) => data.Answer(root =>
                Json.Reply(new JsonArray(Submitted(root, locationIdentifier)
                    .Select((c, index) => (JsonNode)new JsonObject
                    {
                        ["Key"] = index + 1,
                        ["SubmittedListId"] = index + 1,
                        ["InstanceIdentifier"] = c.Text("InstanceIdentifier"),
                        ["Elected"] = true,
                        ["MustBeScored"] = false,
                        ["AutoListInstanceIdentifier"] = c.Text("AssociatedMasterChecklistIdentifier"),
                        ["ListExpiration"] = c["ExpirationTime"]?.DeepClone(),
                    }).ToArray()))));

            // The store's submitted checklists (of a role, department and device when given) without their
            // questions, each with its reviews and the address of its stored copy.
            app.MapGet("/checklistapi/api/Checklist/History", (HttpRequest request, string locationIdentifier, string role, string listAreaName, string deviceId) => data.Answer(root =>
                Json.Reply(new JsonArray(Submitted(root, locationIdentifier)
                    .Where(c => (string.IsNullOrEmpty(role) || Json.Same(c.Text("ListRole"), role)) && (string.IsNullOrEmpty(listAreaName) || Json.Same(c.Text("ListAreaName"), listAreaName))
                        && (string.IsNullOrEmpty(deviceId) || c.Text("DeviceId") == deviceId))
                    .Select(c =>
                    {
                        var entry = c.DeepClone().AsObject();
                        entry.Remove("Questions");
                        entry["StorageURL"] = $"{request.Scheme}://{request.Host}/checklistapi/api/ChecklistBlobUrl?blobName={Uri.EscapeDataString(c.Text("InstanceIdentifier"))}";
                        return (JsonNode)entry;
                    }).ToArray()))));

            // The stored copy of a submitted checklist.
            app.MapGet("/checklistapi/api/ChecklistBlobUrl", (string blobName) => data.Answer(root =>
            {
                var checklist = root.Items("Checklists").FirstOrDefault(c => Json.Same(c.Text("InstanceIdentifier"), blobName));
                return checklist == null ? Results.NotFound() : Json.Reply(checklist);
            }));

            // Reviews are kept with the checklist they review.
            app.MapPost("/checklistapi/api/Checklist/Reviews", async (HttpRequest request) =>
            {
                var reviews = await Json.Body(request) as JsonObject;
                return data.Change(root =>
                {
                    foreach (var review in reviews.Items("ChecklistReviews"))
                    {
                        var checklist = root.Items("Checklists").FirstOrDefault(c => Json.Same(c.Text("InstanceIdentifier"), review.Text("InstanceIdentifier")));
                        if (checklist == null)
                        {
                            return Results.NotFound();
                        }

                        var kept = checklist.List("ListReviews");
                        foreach (var old in kept.OfType<JsonObject>().Where(r => Json.Same(r.Text("ReviewerName"), review.Text("ReviewerName"))
                            && Json.Same(r.Text("ParentInstanceIdentifier"), review.Text("ParentInstanceIdentifier"))).ToList())
                        {
                            kept.Remove(old);
                        }

                        kept.Add(review.DeepClone());
                    }

                    return Json.Reply("saved");
                });
            });

            // A question marked (or no longer marked) not available in a store's area, kept in the store's
            // templates' QuestionNotAvailableList, whose shape it has, as the app reads them back.
            app.MapPost("/checklistapi/api/Checklist/QuestionNotAvailable", async (HttpRequest request) =>
            {
                var marks = await Json.Body(request) as JsonArray ?? new JsonArray();
                return data.Change(root =>
                {
                    foreach (var mark in marks.OfType<JsonObject>())
                    {
                        var store = StoreApi.Store(root, mark.Text("LocationIdentifier"));
                        if (store == null)
                        {
                            return Results.NotFound();
                        }

                        var list = (store["Templates"] as JsonObject ?? (JsonObject)(store["Templates"] = new JsonObject())).List("QuestionNotAvailableList");
                        foreach (var old in list.OfType<JsonObject>().Where(q => q.Text("ListQuestionKey") == mark.Text("ListQuestionKey")
                            && q.Text("AreaTextId") == mark.Text("AreaTextId") && q.Text("TriggerQuestionID") == mark.Text("TriggerQuestionID")).ToList())
                        {
                            list.Remove(old);
                        }

                        list.Add(mark.DeepClone());
                    }

                    return Json.Reply("saved");
                });
            });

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

        private static IEnumerable<JsonObject> Submitted(JsonObject root, string locationIdentifier)
        {
            return root.Items("Checklists").Where(c => Json.Same(c.Text("LocationIdentifier"), locationIdentifier));
        }
    }
}
