/*
 * Outermost JSON object; its getAssociateById field deserializes into GetAssociateById.
 */
using Newtonsoft.Json;


namespace RalmeMex.Models.JalvaviaClockStatusModels
{
    public class Data
    {
        [JsonProperty("getAssociateById")]
        public GetAssociateById GetAssociateById { get; set; }
    }
}
