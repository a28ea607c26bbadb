// Part of the web API stand-in: the dynamic corrective actions of food items. The data's
// "FoodItemCorrectiveActions" hold, for a company's food item and a kind of failure (the app's Type),
// the corrective action that a temperature difference in a range calls for, and how many readings of
// a run of a size must pass for none to be needed.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class CorrectiveActionApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            // Whether a run of readings of the food item needs a corrective action: fewer passed than required.
            app.MapGet("/checklistapi/api/GetIsFoodItemCorrectiveActionRequired", (string CorporateAccountId, string FoodItemId, int RunSize, int AmountPassed) => data.Answer(root =>
            {
                var required = Rules(root, CorporateAccountId, FoodItemId).Any(r => r["MinimumPassed"] != null
                    && (r["RunSize"] == null || r.Text("RunSize") == RunSize.ToString()) && AmountPassed < int.Parse(r.Text("MinimumPassed")));
                return Results.Text(required ? "true" : "false", "text/plain");
            }));

            // The corrective action for a failure of the food item by this temperature difference; none is 200 with no body.
            app.MapGet("/checklistapi/api/GetFoodItemCorrectiveAction", (string CorporateAccountId, string FoodItemId, string TempDiff, string Type) => data.Answer(root =>
            {
                var difference = decimal.Parse(TempDiff, CultureInfo.InvariantCulture);
                var found = Rules(root, CorporateAccountId, FoodItemId).FirstOrDefault(r => Json.Same(r.Text("Type"), Type)
                    && (r["TempDiffLow"] == null || difference >= decimal.Parse(r.Text("TempDiffLow"), CultureInfo.InvariantCulture))
                    && (r["TempDiffHigh"] == null || difference <= decimal.Parse(r.Text("TempDiffHigh"), CultureInfo.InvariantCulture)));
                return found == null ? Results.Ok() : Json.Reply(found["CorrectiveAction"]);
            }));
        }

        private static IEnumerable<JsonObject> Rules(JsonObject root, string corporateAccountId, string foodItemId)
        {
            return root.Items("FoodItemCorrectiveActions").Where(r => r.Text("CorporateAccountId") == corporateAccountId && r.Text("FoodItemId") == foodItemId);
        }
    }
}
