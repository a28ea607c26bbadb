// Part of the web API stand-in: the training material. A company's trainings (DepartmentTrainingItem, each
// with its document beside it, under "Trainings"), the departments that have trainings in a language, a
// department's trainings, and a training's document at its address.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class TrainingApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // The departments with an active training in the language, as TrainingDepartments named by
            // the translation of their text id.
            app.MapGet("/checklistapi/api/AllDepartmentsWithTrainingsUrl", (string languageCode, string corporateAccountIdentifier) => data.Answer(root =>
                Json.Reply(new JsonArray(Trainings(root, languageCode, corporateAccountIdentifier).GroupBy(t => t.Text("Area")).Select(area => (JsonNode)new JsonObject
                {
                    ["CorporateAccountId"] = int.Parse(area.First().Text("CorporateAccountId")),
                    ["AreaTextId"] = area.First()["AreaTextId"]?.DeepClone(),
                    ["AreaName"] = (root["Translations"] as JsonObject).Items("TextValueTranslations")
                        .FirstOrDefault(t => t.Text("TextId") == area.First().Text("AreaTextId") && Json.Same(t.Text("LanguageCode"), languageCode))?.Text("TextValue") ?? area.Key,
                    ["AreaValueName"] = area.Key,
                    ["LanguageId"] = area.First()["LanguageId"]?.DeepClone(),
                    ["LanguageCode"] = area.First().Text("LanguageCode"),
                }).ToArray()))));

            // A department's active trainings in the language, a list for each training type.
            app.MapGet("/checklistapi/api/DepartmentTrainingsUrl", (string languageCode, string areaCodeName, string corporateAccountIdentifier) => data.Answer(root =>
                Json.Reply(new JsonArray(Trainings(root, languageCode, corporateAccountIdentifier).Where(t => Json.Same(t.Text("Area"), areaCodeName))
                    .GroupBy(t => t.Text("TrainingType")).Select(type => (JsonNode)new JsonArray(type.Select(Item).ToArray())).ToArray()))));

            // The document that a training's address names.
            app.MapGet("/trainings/{id}", (string id) => data.Answer(root =>
            {
                var training = root.Items("Trainings").FirstOrDefault(t => t.Text("TrainingId") == id);
                return training == null ? Results.NotFound() : Results.Content(training.Text("Document"), "text/html");
            }));
        }

        /// <summary>
        /// The active trainings in the language, of the company that the identifier names (of every company without one).
        /// </summary>
        private static IEnumerable<JsonObject> Trainings(JsonObject root, string languageCode, string corporateAccountIdentifier)
        {
            var company = root.Items("Stores").FirstOrDefault(s => Json.Same(s.Text("CorporateAccountIdentifier"), corporateAccountIdentifier))?.Text("CorporateAccountId");
            return root.Items("Trainings").Where(t => t.Text("ActiveFlag") == "true" && Json.Same(t.Text("LanguageCode"), languageCode)
                && (string.IsNullOrEmpty(corporateAccountIdentifier) || t.Text("CorporateAccountId") == company));
        }

        /// <summary>A training as a DepartmentTrainingItem: without the document the stand-in keeps beside it.</summary>
        private static JsonNode Item(JsonObject training)
        {
            var item = (JsonObject)training.DeepClone();
            item.Remove("Document");
            return item;
        }
    }
}
