/*
 * Holds one environment name, which JsonIgnore keeps out of JSON.
 */
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class Environments : BindableBase
    {
        [JsonIgnore]
        public string EnvironmentName { get; set; }
    }
}
