// Part of the web API stand-in: the checklist API's store side. Terms of use, the stores of a company
// and the device's store assignment, store time zones, the device configuration and the other
// configuration lists that the app fetches on its way to the home page.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class StoreApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The terms to accept: none (no Url) once the user accepted the terms as they now stand.
            app.MapGet("/checklistapi/api/userterms", (string userLogin, string languageCode) => data.Answer(root =>
            {
                var user = Sessions.User(root, userLogin);
                if (user == null)
                {
                    return Results.NotFound();
                }

                var terms = root["TermsOfUse"];
                var accepted = user["AcceptedTerms"];
                var modified = DateTime.Parse(terms.Text("ModifiedDate"));
                var current = accepted != null && DateTime.Parse(accepted.Text("AcceptedDate")) >= modified;
                return Json.Reply(new JsonObject
                {
                    ["AcceptedDate"] = accepted?["AcceptedDate"]?.DeepClone(),
                    ["LanguageCode"] = languageCode,
                    ["ModifiedDate"] = terms["ModifiedDate"].DeepClone(),
                    ["Url"] = current ? null : "/api/userterms/" + (languageCode ?? "en-US").ToLowerInvariant(),
                });
            }));

            app.MapPost("/checklistapi/api/userterms", async (HttpRequest request, string userLogin) =>
            {
                var acceptance = await Json.Body(request);
                return data.Change(root =>
                {
                    var user = Sessions.User(root, userLogin);
                    if (user == null)
                    {
                        return Results.NotFound();
                    }

                    user["AcceptedTerms"] = acceptance;
                    return Json.Reply("accepted");
                });
            });

            // The terms document, as the terms page's web view loads it.
            app.MapGet("/checklistapi/api/userterms/{language}", (string language) => data.Answer(root =>
                Results.Content(root["TermsOfUse"].Text("Text"), "text/html")));

            // The stores of a company.
            app.MapGet("/checklistapi/api/ServiceLocationUrl", (string corporateAccountIdentifier) => data.Answer(root =>
                Json.Reply(new JsonArray(root.Items("Stores").Where(s => Json.Same(s.Text("CorporateAccountIdentifier"), corporateAccountIdentifier))
                    .Select(Location).ToArray()))));

            // A store's identifier from its company and number.
            app.MapGet("/checklistapi/api/ServiceLocationUrl/{corporate}/{number}", (string corporate, string number) => data.Answer(root =>
            {
                var store = root.Items("Stores").FirstOrDefault(s => Json.Same(s.Text("CorporateAccountIdentifier"), corporate) && Json.Same(s.Text("LocationNumber"), number));
                return store == null ? Results.NotFound() : Json.Reply(new JsonObject { ["ServiceLocationIdentifier"] = store.Text("LocationIdentifier") });
            }));

            // The device is assigned to a store.
            app.MapPost("/checklistapi/api/ServiceLocationUrl", (string deviceId, string locationIdentifier) => data.Change(root =>
            {
                if (Store(root, locationIdentifier) == null)
                {
                    return Results.NotFound();
                }

                Device(root, deviceId)["LocationIdentifier"] = locationIdentifier;
                return Json.Reply("assigned");
            }));

            app.MapDelete("/checklistapi/api/RemoveDeviceStoreAssignmentUrl/{deviceId}", (string deviceId) => data.Change(root =>
            {
                Device(root, deviceId).Remove("LocationIdentifier");
                return Json.Reply("removed");
            }));

            // Whether the user may use a device in this store: the store is one of the user's.
            app.MapPost("/checklistapi/api/DeviceLocationCheck", async (HttpRequest request) =>
            {
                var check = await Json.Body(request);
                return data.Answer(root =>
                {
                    var user = Sessions.User(root, check.Text("UserName"));
                    return user != null && Sessions.Stores(user).Any(s => Json.Same(s.Text("LocationIdentifier"), check.Text("StoreIdentifier"))) ? Json.Reply("true") : Results.StatusCode(403);
                });
            });

            // A store's time zone, from the zone list; a store with none set gets 404 with an empty body.
            app.MapGet("/checklistapi/api/LocationTimezoneUrl/{store}/timezone", (string store) => data.Answer(root =>
            {
                var zone = Store(root, store)?.Text("TimeZone");
                if (string.IsNullOrEmpty(zone))
                {
                    return Json.Reply(string.Empty, 404);
                }

                var known = root.Items("Timezones").FirstOrDefault(t => t.Text("TimezoneName") == zone);
                return Json.Reply(known?.DeepClone() ?? new JsonObject
                {
                    ["TimezoneName"] = zone,
                    ["OffSet"] = (int)TimeZoneInfo.FindSystemTimeZoneById(zone).GetUtcOffset(DateTime.UtcNow).TotalMinutes,
                });
            }));

            app.MapPost("/checklistapi/api/LocationTimezoneUrl/{store}/timezone", async (HttpRequest request, string store) =>
            {
                var zone = (await Json.Body(request)).Text("TimeZone");
                return data.Change(root =>
                {
                    var found = Store(root, store);
                    if (found == null || string.IsNullOrEmpty(zone))
                    {
                        return Results.NotFound();
                    }

                    found["TimeZone"] = zone;
                    return Json.Reply("saved");
                });
            });

            app.MapGet("/checklistapi/api/GetAllTimezones", () => data.Answer(root => Json.Reply(root.List("Timezones"))));

            // The device's own zone, as the device reports it.
            app.MapPost("/checklistapi/api/UpdateDeviceTimezone", (string deviceId, string timeZone) => data.Change(root =>
            {
                Device(root, deviceId)["TimeZone"] = timeZone;
                return Json.Reply("saved");
            }));

            // The configuration of the store that the device is assigned to.
            app.MapGet("/checklistapi/api/DeviceConfigurationFetchUrl", (string deviceId) => data.Answer(root =>
            {
                var store = Store(root, Device(root, deviceId, false)?.Text("LocationIdentifier"));
                var configurations = new JsonArray();
                if (store?["DeviceConfiguration"] is JsonObject configuration)
                {
                    var copy = configuration.DeepClone();
                    copy["DeviceId"] = deviceId;
                    copy["LocationIdentifier"] = store.Text("LocationIdentifier");
                    copy["LocationName"] = store.Text("LocationName");
                    configurations.Add(copy);
                }

                return Json.Reply(new JsonObject { ["DeviceConfiguration"] = configurations });
            }));

            app.MapGet("/checklistapi/api/GetMobileConfiguration", () => data.Answer(root => Json.Reply(root["MobileConfiguration"] ?? new JsonObject())));
            app.MapPost("/checklistapi/api/ApplicationConfiguration", () => data.Answer(root => Json.Reply(root.List("ApplicationConfiguration"))));
            app.MapGet("/checklistapi/api/GetBluetoothdevices", () => data.Answer(root => Json.Reply(root.List("BluetoothDevices"))));

            // A store's departments and its checklist type icons.
            app.MapGet("/checklistapi/api/DepartmentNamesUrl", (string locationIdentifier) => data.Answer(root =>
                Json.Reply(Store(root, locationIdentifier)?["Departments"] ?? new JsonArray())));
            app.MapGet("/checklistapi/api/ChecklistCustomIconFetchUrl/{store}", (string store) => data.Answer(root =>
                Json.Reply(Store(root, store)?["ChecklistTypes"] ?? new JsonArray())));
        }

        public static JsonObject Store(JsonObject root, string locationIdentifier)
        {
            return root.Items("Stores").FirstOrDefault(s => Json.Same(s.Text("LocationIdentifier"), locationIdentifier));
        }

        /// <summary>
        /// The device's record, made when the device is new (unless only looked up).
        /// </summary>
        public static JsonObject Device(JsonObject root, string deviceId, bool make = true)
        {
            var device = root.Items("Devices").FirstOrDefault(d => d.Text("DeviceId") == deviceId);
            if (device == null && make)
            {
                device = new JsonObject { ["DeviceId"] = deviceId };
                root.List("Devices").Add(device);
            }

            return device;
        }

        /// <summary>
        /// A store as a ServiceLocation: the store without what the stand-in keeps beside it.
        /// </summary>
        private static JsonNode Location(JsonObject store)
        {
            var location = new JsonObject();
            foreach (var name in new[] { "LocationIdentifier", "CorporateAccountId", "LocationName", "LocationNumber", "StreetAddress1", "StreetAddress2", "City", "StateProviceName", "PostalCode", "Longitude", "Latitude" })
            {
                location[name] = store[name]?.DeepClone();
            }

            return location;
        }
    }
}
