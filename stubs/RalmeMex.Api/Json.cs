// Part of the web API stand-in: small helpers over System.Text.Json nodes for reading the data file and
// the app's requests, and for answering as the app reads replies.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    public static class Json
    {
        /// <summary>
        /// The array under this name, made empty when the data has none yet.
        /// </summary>
        public static JsonArray List(this JsonObject node, string name)
        {
            if (!(node[name] is JsonArray list))
            {
                node[name] = list = new JsonArray();
            }

            return list;
        }

        /// <summary>
        /// The objects of the array under this name.
        /// </summary>
        public static IEnumerable<JsonObject> Items(this JsonObject node, string name)
        {
            return (node?[name] as JsonArray ?? new JsonArray()).OfType<JsonObject>();
        }

        /// <summary>
        /// A property's value as text (a number or a flag as written), or null.
        /// </summary>
        public static string Text(this JsonNode node, string name)
        {
            var value = node?[name] as JsonValue;
            return value == null ? null : value.TryGetValue(out string text) ? text : value.ToJsonString();
        }

        public static bool Same(string first, string second)
        {
            return !string.IsNullOrEmpty(first) && string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        public static async Task<JsonNode> Body(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                return ApiData.Parse(await reader.ReadToEndAsync());
            }
        }

        /// <summary>
        /// A JSON answer, copied out of the data as it is now.
        /// </summary>
        public static IResult Reply(JsonNode node, int status = 200)
        {
            return Results.Text(node?.ToJsonString() ?? "null", "application/json", null, status);
        }

        /// <summary>
        /// A JSON string answer, as the app's string replies are read.
        /// </summary>
        public static IResult Reply(string text, int status = 200)
        {
            return Reply(JsonValue.Create(text), status);
        }
    }
}
