// Part of the web API stand-in: the security API's sign-in side. The company list and its login
// options, the password sign-in, the refresh of a bearer, the user's profile, and the end of a session.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class SignInApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The companies (with their brands) whose name the user typed.
            app.MapPost("/securityapi/api/GetFederatedCompanyLoginUrls/GetList", async (HttpRequest request) =>
            {
                var name = (await Json.Body(request)).Text("CorporateName");
                return data.Answer(root => Json.Reply(new JsonArray(root.Items("Companies")
                    .Where(company => Json.Same(company.Text("ParentCorporateAccountName"), name) || Json.Same(company.Text("CorporateAccountName"), name))
                    .Select(company => company.DeepClone()).ToArray())));
            });

            // Password sign-in: a known, active user with the right password gets a new session.
            app.MapPost("/securityapi/api/AuthenticationUrl", async (HttpRequest request) =>
            {
                var body = await Json.Body(request);
                return data.Change(root =>
                {
                    var user = Sessions.User(root, body.Text("username"));
                    if (user == null || user.Text("Password") != body.Text("password") || !Json.Same(user.Text("Status"), "ACTIVE"))
                    {
                        return Results.Unauthorized();
                    }

                    var session = Sessions.Open(root, user);
                    var profile = user["Profile"];
                    return Json.Reply(new JsonObject
                    {
                        ["AuthResponse"] = new JsonObject
                        {
                            ["status"] = "SUCCESS",
                            ["sessionToken"] = session.Text("SessionToken"),
                            ["expiresAt"] = session.Text("ExpiresAt"),
                            ["_embedded"] = new JsonObject
                            {
                                ["user"] = new JsonObject
                                {
                                    ["id"] = user.Text("Id"),
                                    ["status"] = user.Text("Status"),
                                    ["profile"] = new JsonObject
                                    {
                                        ["firstName"] = profile.Text("FirstName"),
                                        ["lastName"] = profile.Text("LastName"),
                                        ["login"] = profile.Text("Login"),
                                        ["locale"] = profile.Text("Locale"),
                                    },
                                },
                            },
                        },
                        ["UserPermissions"] = user["UserPermissions"]?.DeepClone(),
                        ["OktaTokens"] = new JsonObject
                        {
                            ["id_token"] = session.Text("IdToken"),
                            ["session_id"] = session.Text("SessionToken"),
                            ["refresh_token"] = session.Text("RefreshToken"),
                            ["access_token"] = session.Text("AccessToken"),
                            ["accessTokenExpiresIn"] = session["ExpiresIn"]?.DeepClone(),
                        },
                    });
                });
            });

            // A refresh token trades for new tokens of its session.
            app.MapGet("/securityapi/api/GetBearerbyRefreshTokenURL", (string refresh_token) => data.Change(root =>
            {
                var session = root.Items("Sessions").FirstOrDefault(s => !string.IsNullOrEmpty(refresh_token) && s.Text("RefreshToken") == refresh_token);
                if (session == null)
                {
                    return Results.Unauthorized();
                }

                Sessions.Renew(root, session);
                return Json.Reply(Sessions.Tokens(session));
            }));

            // The profile of the bearer's user, with its stores and its session.
            app.MapGet("/securityapi/api/B2cUserProfileUrl", (HttpRequest request) => data.Answer(root =>
            {
                var session = Sessions.OfBearer(root, Sessions.Bearer(request));
                var user = session == null ? null : Sessions.User(root, session.Text("Login"));
                if (user == null)
                {
                    return Results.Unauthorized();
                }

                var profile = user["Profile"].DeepClone();
                profile["SessionToken"] = session.Text("SessionToken");
                profile["SessionExpiresAt"] = session.Text("ExpiresAt");
                return Json.Reply(profile);
            }));

            // Sign-out: the session of this access token ends.
            app.MapPost("/securityapi/api/OktaDeleteSessionUrl", async (HttpRequest request) =>
            {
                var token = (await Json.Body(request)).Text("AccessToken");
                return data.Change(root =>
                {
                    var session = root.Items("Sessions").FirstOrDefault(s => s.Text("AccessToken") == token || s.Text("IdToken") == token);
                    if (session == null)
                    {
                        return Results.NotFound();
                    }

                    root.List("Sessions").Remove(session);
                    return Json.Reply(new JsonObject { ["login"] = session.Text("Login"), ["expiresAt"] = DateTimeOffset.UtcNow.ToString("o"), ["status"] = "DELETED", ["id"] = session.Text("SessionToken") });
                });
            });
        }
    }
}
