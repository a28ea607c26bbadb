/*
 * Maps one area's id and name; JsonProperty fixes the JSON keys regardless of naming strategy.
 */
using Newtonsoft.Json;
namespace RalmeMex.Models.DownloadReport
{
    public class ChecklistAreaName
    {
        public ChecklistAreaName()
        {

        }
        [JsonProperty("AreaTextId")] public int AreaTextId { get; set; }
        [JsonProperty("AreaName")] public string AreaName { get; set; }
    }
}
