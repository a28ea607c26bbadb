// Part of the web API stand-in: the sign-in service's sessions. A sign-in opens a session with new
// tokens (kept in the data file under "Sessions", so they outlive a restart); a bearer names the session
// by its id or access token until it lapses, and a refresh token trades for new tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    public static class Sessions
    {
        /// <summary>
        /// The user with this login, in any case.
        /// </summary>
        public static JsonObject User(JsonObject data, string login)
        {
            return data.Items("Users").FirstOrDefault(user => Json.Same(user["Profile"].Text("Login"), login));
        }

        /// <summary>
        /// The stores of the user's profile.
        /// </summary>
        public static IEnumerable<JsonObject> Stores(JsonObject user)
        {
            return user["Profile"] is JsonObject profile ? profile.Items("Stores") : Enumerable.Empty<JsonObject>();
        }

        /// <summary>
        /// Opens a session for the user, with tokens that last the data's TokenLifetimeSeconds.
        /// </summary>
        public static JsonObject Open(JsonObject data, JsonObject user)
        {
            var session = new JsonObject { ["Login"] = user["Profile"].Text("Login"), ["SessionToken"] = NewToken() };
            Renew(data, session);
            var sessions = data.List("Sessions");
            foreach (var lapsed in sessions.OfType<JsonObject>().Where(s => DateTimeOffset.Parse(s.Text("ExpiresAt")) < DateTimeOffset.UtcNow.AddDays(-30)).ToList())
            {
                sessions.Remove(lapsed);
            }

            sessions.Add(session);
            return session;
        }

        /// <summary>
        /// Gives the session new id, access and refresh tokens and a new lapse time.
        /// </summary>
        public static void Renew(JsonObject data, JsonObject session)
        {
            var lifetime = int.TryParse(data.Text("TokenLifetimeSeconds"), out var seconds) ? seconds : 3600;
            session["IdToken"] = NewToken();
            session["AccessToken"] = NewToken();
            session["RefreshToken"] = NewToken();
            session["ExpiresIn"] = lifetime;
            session["ExpiresAt"] = DateTimeOffset.UtcNow.AddSeconds(lifetime).ToString("o");
        }

        /// <summary>
        /// The tokens of a session as the app's token replies carry them (OktaCodeResponse's names).
        /// </summary>
        public static JsonObject Tokens(JsonObject session)
        {
            return new JsonObject
            {
                ["access_token"] = session.Text("AccessToken"),
                ["token_type"] = "Bearer",
                ["expires_in"] = session["ExpiresIn"]?.DeepClone(),
                ["scope"] = "openid offline_access",
                ["refresh_token"] = session.Text("RefreshToken"),
                ["id_token"] = session.Text("IdToken"),
            };
        }

        /// <summary>
        /// The request's bearer token, or null when it sends none.
        /// </summary>
        public static string Bearer(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
        }

        /// <summary>
        /// The live session that this bearer names, or null.
        /// </summary>
        public static JsonObject OfBearer(JsonObject data, string bearer)
        {
            return string.IsNullOrEmpty(bearer) ? null : data.Items("Sessions").FirstOrDefault(s =>
                (s.Text("IdToken") == bearer || s.Text("AccessToken") == bearer) && DateTimeOffset.Parse(s.Text("ExpiresAt")) > DateTimeOffset.UtcNow);
        }

        /// <summary>
        /// The user whose live session the request's bearer names, or null.
        /// </summary>
        public static JsonObject UserOf(JsonObject data, HttpRequest request)
        {
            var session = OfBearer(data, Bearer(request));
            return session == null ? null : User(data, session.Text("Login"));
        }

        private static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }
    }
}
