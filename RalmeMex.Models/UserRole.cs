/*
 * A role id and its text. UntranslatedRole is JsonIgnore, so only app code sets it.
 */
using Newtonsoft.Json;
namespace RalmeMex.Models {
    public class UserRole {
        public string Id { get; set; }

        public string Text { get; set; }

        [JsonIgnore]
        public string UntranslatedRole { get; set; }
    }
}
