// Part of the web API stand-in: the data file. One JSON object in the app's own model shapes (companies,
// users, stores, languages, ...), read once at start and written again after each change, so that what
// the app posts survives a restart.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    public sealed class ApiData
    {
        private static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        private static readonly JsonSerializerOptions Indented = new JsonSerializerOptions { WriteIndented = true };
        private readonly string _file;

        /// <summary>
        /// Opens api-data.json in the folder; a folder without one gets a copy of the example.
        /// </summary>
        public ApiData(string folder)
        {
            Folder = Directory.CreateDirectory(folder).FullName;
            _file = Path.Combine(Folder, "api-data.json");
            if (!File.Exists(_file))
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory, "example-data.json"), _file);
            }

            Root = Parse(File.ReadAllText(_file)).AsObject();
        }

        public string Folder { get; }

        public JsonObject Root { get; }

        /// <summary>
        /// Parses JSON with property names matched in any case, as the app's Newtonsoft reads them.
        /// </summary>
        public static JsonNode Parse(string json)
        {
            return string.IsNullOrWhiteSpace(json) ? null : JsonNode.Parse(json, NodeOptions);
        }

        /// <summary>
        /// Makes an answer (or reads a value) from the data while no change runs.
        /// </summary>
        public T Answer<T>(Func<JsonObject, T> answer)
        {
            lock (Root)
            {
                return answer(Root);
            }
        }

        /// <summary>
        /// Changes the data and writes the file.
        /// </summary>
        public IResult Change(Func<JsonObject, IResult> change)
        {
            lock (Root)
            {
                var result = change(Root);
                var temporary = _file + ".tmp";
                File.WriteAllText(temporary, Root.ToJsonString(Indented));
                File.Move(temporary, _file, true);
                return result;
            }
        }
    }
}
