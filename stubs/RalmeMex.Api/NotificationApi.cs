// Part of the web API stand-in: the notification hub's registrations. A store's notification tags, and
// the devices registered for push messages with those tags.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class NotificationApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            app.MapGet("/checklistapi/api/NotificationTags/{store}", (string store) => data.Answer(root =>
            {
                var found = StoreApi.Store(root, store);
                return found == null ? Results.NotFound() : Json.Reply(found["NotificationTags"] ?? new JsonArray());
            }));

            // A registration replaces the one held for the same push handle.
            app.MapPost("/checklistapi/api/SaveDevicePNSDetailsUrl/api/Register", async (HttpRequest request) =>
            {
                var registration = await Json.Body(request);
                return data.Change(root =>
                {
                    var registrations = root.List("Registrations");
                    foreach (var old in registrations.OfType<JsonObject>().Where(r => r.Text("PNSHandle") == registration.Text("PNSHandle")).ToList())
                    {
                        registrations.Remove(old);
                    }

                    registrations.Add(registration);
                    return Json.Reply("registered");
                });
            });

            // A removal names the push handle, or the device's token that the registration was made for.
            app.MapDelete("/checklistapi/api/SaveDevicePNSDetailsUrl/api/Register/{handle}", (string handle) => data.Change(root =>
            {
                var registrations = root.List("Registrations");
                var found = registrations.OfType<JsonObject>().Where(r => r.Text("PNSHandle") == handle || r.Text("DeviceRegistrationId") == handle).ToList();
                found.ForEach(r => registrations.Remove(r));
                return found.Count == 0 ? Results.NotFound() : Json.Reply("removed");
            }));
        }
    }
}
