// Part of the web API stand-in: languages and texts. The languages offered (each with its sign-in page
// texts and the app's texts), the report language, and the translations of the checklist texts.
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
