/*
 * Maps one checklist's ListId and ListName, plus an AreaTextId key like the one ChecklistAreaName
 * carries.
 */
using Newtonsoft.Json;
namespace RalmeMex.Models.DownloadReport
{
    public class ChecklistName
    {

        public ChecklistName()
        {

        }
        [JsonProperty("ListId")] public int ListId { get; set; }
        [JsonProperty("AreaTextId")] public int AreaTextId { get; set; }
        [JsonProperty("ListName")] public string ListName { get; set; }
    }
}
