// Part of the web API stand-in: languages and texts. The languages offered (each with its sign-in page
// texts and the app's texts), the user's own language, the report language, and the translations of the
// checklist texts.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class LanguageApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // One list answers both forms the app reads (LocalizedAppConstantLanguage and LoginPageLanguages).
            app.MapGet("/checklistapi/api/GetLocalisationLanguagesForLogin", () => data.Answer(root => Json.Reply(root.List("Languages"))));
            app.MapGet("/checklistapi/api/GetLocalisationLanguages", () => data.Answer(root => Json.Reply(root.List("Languages"))));

            // The app's texts in one language.
            app.MapGet("/checklistapi/api/GetStaticResourceValues/{language}", (string language) => data.Answer(root =>
                Json.Reply(root.Items("Languages").FirstOrDefault(l => Json.Same(l.Text("LanguageCode"), language))?["AppConstants"] ?? new JsonArray())));

            // The bearer's language as the app keeps it for the user: the one last set, else the profile's locale.
            app.MapGet("/checklistapi/api/GetUserLevelLanguage", (HttpRequest request) => data.Answer(root =>
            {
                var user = Sessions.UserOf(root, request);
                if (user == null)
                {
                    return Results.Unauthorized();
                }

                var code = user.Text("UserLanguage") ?? user["Profile"].Text("Locale");
                var language = root.Items("Languages").FirstOrDefault(l => Json.Same(l.Text("LanguageCode"), code));
                return Json.Reply(new JsonArray(new JsonObject { ["UserLanguage"] = code, ["UserReportLanguage"] = language?.Text("UserReportLanguage") ?? code }));
            }));

            app.MapPost("/checklistapi/api/SetUserLevelLanguage", (HttpRequest request, string userLanguage) => data.Change(root =>
            {
                var user = Sessions.UserOf(root, request);
                if (user == null || !root.Items("Languages").Any(l => Json.Same(l.Text("LanguageCode"), userLanguage)))
                {
                    return user == null ? Results.Unauthorized() : Results.BadRequest();
                }

                user["UserLanguage"] = userLanguage;
                return Json.Reply("saved");
            }));

            app.MapGet("/checklistapi/api/GetReportingLanguageCode", (string GetReportingLangCode) => data.Answer(root =>
                Json.Reply(new JsonArray(root.Items("Languages").Where(l => Json.Same(l.Text("LanguageCode"), GetReportingLangCode)).Select(l => l.DeepClone()).ToArray()))));

            // The translations of the asked text ids (and every code value and food item name) in the language.
            app.MapPost("/checklistapi/api/GetAllTranslationsV2", async (HttpRequest request, string languageCode) =>
            {
                var asked = (await Json.Body(request)) as JsonObject;
                var ids = asked == null ? Enumerable.Empty<string>() : asked.Select(list => list.Value).OfType<JsonArray>()
                    .SelectMany(list => list.OfType<JsonObject>().Select(id => id.Text("TextId"))).ToHashSet();
                return data.Answer(root =>
                {
                    var translations = root["Translations"] as JsonObject ?? new JsonObject();
                    var reply = new JsonObject();
                    foreach (var list in new[] { "CodeValueTranslations", "FoodItemTranslations", "TrainingTranslations", "TextValueTranslations" })
                    {
                        reply[list] = new JsonArray(translations.Items(list)
                            .Where(t => Json.Same(t.Text("LanguageCode"), languageCode) && (list != "TextValueTranslations" || ids.Contains(t.Text("TextId"))))
                            .Select(t => t.DeepClone()).ToArray());
                    }

                    return Json.Reply(reply);
                });
            });
        }
    }
}
