// Part of the web API stand-in: what the menus reach. The web pages they open (contact, corrective
// actions, training, food service intelligence) from the data file's "WebPages", by the address's last
// part; and the blob store's side for backups: the app's SQLite database, sent from About (and before a
// time-zone change) as a multipart file, is kept under backups/ in the data folder and listed under
// "Backups" in the data file.
using System;
using System.IO;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class MenuApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            app.MapGet("/checklistapi/api/{page}", (string page) => data.Answer(root =>
                root["WebPages"]?[page] is JsonValue html ? Results.Content(html.ToString(), "text/html") : Results.NotFound()));

            app.MapPost("/checklistapi/api/UploadMobileSqlLiteDbBlobUrl", async (HttpRequest request) =>
            {
                var file = request.HasFormContentType ? (await request.ReadFormAsync()).Files["CommentDBFile"] : null;
                if (file == null || file.Length == 0)
                {
                    return Results.BadRequest();
                }

                var name = Path.GetFileName(file.FileName);
                var folder = Directory.CreateDirectory(Path.Combine(data.Folder, "backups")).FullName;
                using (var stream = File.Create(Path.Combine(folder, name)))
                {
                    await file.CopyToAsync(stream);
                }

                return data.Change(root =>
                {
                    root.List("Backups").Add(new JsonObject
                    {
                        ["FileName"] = name,
                        ["Length"] = file.Length,
                        ["Login"] = Sessions.UserOf(root, request)?["Profile"].Text("Login"),
                        ["ReceivedAt"] = DateTimeOffset.UtcNow.ToString("o"),
                    });
                    return Results.StatusCode(StatusCodes.Status201Created);
                });
            });
        }
    }
}
