/*
 * Maps an associate's userId, first and last name, and a nested punch object read as Punch.
 */
using Newtonsoft.Json;

namespace RalmeMex.Models.JalvaviaClockStatusModels
{
    public class GetAssociateById
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        /// <summary>
        /// Null when the JSON lacks punch.
        /// </summary>
        [JsonProperty("punch")]
        public Punch Punch { get; set; }
    }
}
