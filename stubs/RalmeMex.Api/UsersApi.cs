// Part of the web API stand-in: the security API's store users, as the manager's user pages call it. The
// users are the same "Users" records that sign in: the users of a store, adding one (and the cloud-identity
// lookup, create and update), deactivating and activating (a deactivated user cannot sign in), and
// setting a password.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class UsersApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The users of a store, as EBXUser rows.
            app.MapGet("/securityapi/api/GetEBXUsersFetchUrl", (string customerLocation) => data.Answer(root =>
                Json.Reply(new JsonArray(root.Items("Users").Where(user => Sessions.Stores(user).Any(s => Json.Same(s.Text("LocationIdentifier"), customerLocation)))
                    .Select(user => (JsonNode)new JsonObject
                    {
                        ["UserID"] = user.Text("Id"),
                        ["FirstName"] = user["Profile"].Text("FirstName"),
                        ["LastName"] = user["Profile"].Text("LastName"),
                        ["Login"] = user["Profile"].Text("Login"),
                        ["StoreNumber"] = StoreApi.Store(root, customerLocation)?.Text("LocationNumber"),
                        ["Role"] = user["Profile"].Text("Role"),
                        ["Status"] = user.Text("Status"),
                    }).ToArray()))));

            // A new user of the store (an OktaProfile); a login already held gets 422.
            app.MapPost("/securityapi/api/SaveStoreNewUserUrl", async (HttpRequest request) =>
            {
                var profile = await Json.Body(request);
                return data.Change(root => Add(root, profile, profile.Text("login"), 422) ?? Json.Reply("created"));
            });

            // The cloud-identity create: login is the signed-in manager, Email the new user; an address already held gets 409.
            app.MapPost("/securityapi/api/CreateNewUser", async (HttpRequest request) =>
            {
                var profile = await Json.Body(request);
                return data.Change(root => Add(root, profile, profile.Text("Email"), 409) ?? Json.Reply(new JsonObject
                {
                    ["firstName"] = profile.Text("firstName"),
                    ["lastName"] = profile.Text("lastName"),
                    ["login"] = profile.Text("Email"),
                    ["Email"] = profile.Text("Email"),
                    ["ECAA_Role"] = Sessions.User(root, profile.Text("Email"))["Profile"].Text("Role"),
                    ["ECAA_ServiceLocation"] = profile.Text("ECAA_ServiceLocation"),
                }));
            });

            // The cloud-identity lookup: the user with this address, with all of its stores (none: an empty list).
            app.MapGet("/securityapi/api/CreateNewUser", (string email) => data.Answer(root =>
            {
                var user = Sessions.User(root, email);
                return Json.Reply(user == null ? new JsonArray() : new JsonArray(new JsonObject
                {
                    ["userkey"] = user.Text("Id"),
                    ["userid"] = user.Text("Id"),
                    ["FirstName"] = user["Profile"].Text("FirstName"),
                    ["LastName"] = user["Profile"].Text("LastName"),
                    ["Role"] = user["Profile"].Text("Role"),
                    ["LocationIdentifier"] = new JsonArray(Sessions.Stores(user).Select(s => (JsonNode)s.Text("LocationIdentifier")).ToArray()),
                }));
            }));

            // The cloud-identity update of the user named by Email: one answer a change asked for
            // (CodeId 1 password, 2 add the store, 3 remove it, 4 role, 5 roles taken away), sent
            // with 300, which is what the caller reads (no Location, so that nothing follows it).
            app.MapPut("/securityapi/api/CreateNewUser/v1", async (HttpRequest request) =>
            {
                var profile = await Json.Body(request);
                return data.Change(root =>
                {
                    var user = Sessions.User(root, profile.Text("Email"));
                    if (user == null)
                    {
                        return Results.NotFound();
                    }

                    var store = StoreApi.Store(root, profile.Text("ECAA_ServiceLocation"));
                    var held = Sessions.Stores(user).FirstOrDefault(s => Json.Same(s.Text("LocationIdentifier"), store?.Text("LocationIdentifier")));
                    var answers = new JsonArray();
                    void Answer(int code, bool done)
                    {
                        answers.Add(new JsonObject { ["CodeId"] = code, ["statusCode"] = done ? 200 : 404, ["content"] = done ? "changed" : "no such store" });
                    }

                    if (profile.Text("IsPasswordChange") == "true")
                    {
                        user["Password"] = profile.Text("Password");
                        Answer(1, true);
                    }

                    if (profile.Text("IsAddLocation") == "true")
                    {
                        if (store != null && held == null)
                        {
                            Profile(user).List("Stores").Add(ProfileStore(store));
                        }

                        Answer(2, store != null);
                    }

                    if (profile.Text("IsRemoveLocation") == "true")
                    {
                        Answer(3, Profile(user).List("Stores").Remove(held));
                    }

                    if (profile.Text("IsRoleChange") == "true")
                    {
                        SetRole(user, profile.Text("ECAA_Role"));
                        Answer(4, true);
                    }

                    if (profile.Text("DisableRoles") == "true")
                    {
                        user["UserPermissions"] = new JsonArray();
                        Answer(5, true);
                    }

                    return Json.Reply(answers, StatusCodes.Status300MultipleChoices);
                });
            });

            app.MapPost("/securityapi/api/ActivateStoreUserUrl", async (HttpRequest request) => SetStatus(data, (await Json.Body(request)).Text("login"), "ACTIVE"));
            app.MapPost("/securityapi/api/DeactivateStoreUserUrl", async (HttpRequest request) => SetStatus(data, (await Json.Body(request)).Text("login"), "DEPROVISIONED"));

            // A user's new password; the password that the user already has gets 403.
            app.MapPost("/securityapi/api/SetStoreUserPasswordUrl", async (HttpRequest request) =>
            {
                var change = await Json.Body(request);
                return data.Change(root =>
                {
                    var user = Sessions.User(root, change.Text("Login"));
                    if (user == null || string.IsNullOrEmpty(change.Text("NewPassword")))
                    {
                        return Results.NotFound();
                    }

                    if (user.Text("Password") == change.Text("NewPassword"))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }

                    user["Password"] = change.Text("NewPassword");
                    return Results.Ok();
                });
            });
        }

        /// <summary>
        /// Adds the user of this login to the profile's store, with the profile's names, role and
        /// password (without one the user stays PROVISIONED and cannot sign in); null once added.
        /// </summary>
        private static IResult Add(JsonObject root, JsonNode profile, string login, int exists)
        {
            var store = StoreApi.Store(root, profile.Text("ECAA_ServiceLocation"));
            if (store == null || string.IsNullOrEmpty(login))
            {
                return Results.BadRequest();
            }

            if (Sessions.User(root, login) != null)
            {
                return Results.StatusCode(exists);
            }

            var password = profile.Text("Password");
            var user = new JsonObject
            {
                ["Id"] = "00u-" + Guid.NewGuid().ToString("N").Substring(0, 12),
                ["Status"] = string.IsNullOrEmpty(password) ? "PROVISIONED" : "ACTIVE",
                ["Password"] = password,
                ["Profile"] = new JsonObject
                {
                    ["Email"] = login,
                    ["RoleGroups"] = string.Empty,
                    ["CountryCode"] = profile.Text("countryCode"),
                    ["FirstName"] = profile.Text("firstName"),
                    ["LastName"] = profile.Text("lastName"),
                    ["Login"] = login,
                    ["Locale"] = profile.Text("locale") ?? profile.Text("countryCode"),
                    ["CorporateAccountIdentifier"] = store.Text("CorporateAccountIdentifier"),
                    ["CorporateAccountId"] = store.Text("CorporateAccountId"),
                    ["Stores"] = new JsonArray(ProfileStore(store)),
                },
                ["AcceptedTerms"] = null,
            };
            SetRole(user, profile.Text("ECAA_Role"));
            root.List("Users").Add(user);
            return null;
        }

        private static IResult SetStatus(ApiData data, string login, string status)
        {
            return data.Change(root =>
            {
                var user = Sessions.User(root, login);
                if (user == null)
                {
                    return Results.NotFound();
                }

                user["Status"] = status;
                return Results.Ok();
            });
        }

        /// <summary>
        /// The role and the sign-in permission that gives it: a manager, else an associate.
        /// </summary>
        private static void SetRole(JsonObject user, string role)
        {
            var manager = Json.Same(role, "Manager");
            Profile(user)["Role"] = manager ? "Manager" : "Associate";
            user["UserPermissions"] = new JsonArray(new JsonObject
            {
                ["Email"] = Profile(user).Text("Login"),
                ["ProgramName"] = "MG365",
                ["PermissionName"] = manager ? "BRATERO_MG365_RETAILMANAGER" : "BRATERO_MG365_RETAILASSOCIATE",
            });
        }

        private static JsonObject Profile(JsonObject user)
        {
            return (JsonObject)user["Profile"];
        }

        /// <summary>
        /// A store as a profile's Store.
        /// </summary>
        private static JsonObject ProfileStore(JsonObject store)
        {
            var entry = new JsonObject();
            foreach (var name in new[] { "CorporateAccountId", "CorporateAccountIdentifier", "StreetAddress1", "City", "StateProviceName", "PostalCode", "LocationIdentifier", "LocationNumber", "LocationName" })
            {
                entry[name] = store[name]?.DeepClone();
            }

            return entry;
        }
    }
}
