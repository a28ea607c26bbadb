// Part of the web API stand-in: the sign-in service's web side, as a company's web LoginUrl reaches it.
// The authorize address answers at once with a redirect to the redirect address it is given, carrying a
// new code for the user its login_hint names (standing in for the person typing on the sign-in page);
// the token address trades that code, once, for the tokens of a new session; the token check names the
// bearer's user; the logout address ends the bearer's session.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class WebSignInApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // Only a client registered in the data with this redirect address may sign in; an unknown or
            // inactive user stays on the sign-in page.
            app.MapGet("/b2c/oauth2/v2.0/authorize", (string client_id, string redirect_uri, string response_type, string login_hint, string state) => data.Change(root =>
            {
                if (response_type != "code" || !root.Items("SignInClients").Any(c => c.Text("ClientId") == client_id && c.Text("RedirectUri") == redirect_uri))
                {
                    return Results.Content("<html><body><h1>Sign-in error</h1><p>The client or its redirect address is not registered.</p></body></html>", "text/html", null, 400);
                }

                var user = Sessions.User(root, login_hint);
                if (user == null || !Json.Same(user.Text("Status"), "ACTIVE"))
                {
                    return Results.Content($"<html><body><h1>Sign in</h1><p>No active account for {System.Net.WebUtility.HtmlEncode(login_hint)}.</p></body></html>", "text/html");
                }

                var codes = root.List("AuthorizationCodes");
                foreach (var lapsed in codes.OfType<JsonObject>().Where(c => DateTimeOffset.Parse(c.Text("ExpiresAt")) < DateTimeOffset.UtcNow).ToList())
                {
                    codes.Remove(lapsed);
                }

                var code = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                codes.Add(new JsonObject
                {
                    ["Code"] = code,
                    ["Login"] = user["Profile"].Text("Login"),
                    ["ClientId"] = client_id,
                    ["RedirectUri"] = redirect_uri,
                    ["ExpiresAt"] = DateTimeOffset.UtcNow.AddMinutes(10).ToString("o"),
                });
                return Results.Redirect(redirect_uri + "?code=" + code + (state == null ? string.Empty : "&state=" + Uri.EscapeDataString(state)));
            }));

            // A code trades once, within its time, by the client and redirect address it was given to.
            app.MapPost("/b2c/oauth2/v2.0/token", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                return data.Change(root =>
                {
                    var codes = root.List("AuthorizationCodes");
                    var grant = codes.OfType<JsonObject>().FirstOrDefault(c => c.Text("Code") == form["code"]);
                    if (grant != null)
                    {
                        codes.Remove(grant);
                    }

                    var user = grant == null ? null : Sessions.User(root, grant.Text("Login"));
                    if (form["grant_type"] != "authorization_code" || user == null || grant.Text("ClientId") != form["client_id"]
                        || grant.Text("RedirectUri") != form["redirect_uri"] || DateTimeOffset.Parse(grant.Text("ExpiresAt")) < DateTimeOffset.UtcNow)
                    {
                        return Json.Reply(new JsonObject { ["error"] = "invalid_grant" }, 400);
                    }

                    return Json.Reply(Sessions.Tokens(Sessions.Open(root, user)));
                });
            });

            app.MapGet("/securityapi/api/AZUADValidateAccessToken", (HttpRequest request) => data.Answer(root =>
            {
                var session = Sessions.OfBearer(root, Sessions.Bearer(request));
                var user = session == null ? null : Sessions.User(root, session.Text("Login"));
                if (user == null)
                {
                    return Results.Unauthorized();
                }

                return Json.Reply(new JsonObject
                {
                    ["active"] = true,
                    ["username"] = session.Text("Login"),
                    ["uid"] = user.Text("Id"),
                    ["sub"] = user.Text("Id"),
                    ["exp"] = DateTimeOffset.Parse(session.Text("ExpiresAt")).ToUnixTimeSeconds(),
                    ["token_type"] = "Bearer",
                });
            }));

            app.MapGet("/b2c/{policy}/oauth2/v2.0/logout", (HttpRequest request) => data.Change(root =>
            {
                var session = Sessions.OfBearer(root, Sessions.Bearer(request));
                if (session != null)
                {
                    root.List("Sessions").Remove(session);
                }

                return Results.Content("<html><body><p>Signed out.</p></body></html>", "text/html");
            }));
        }
    }
}
