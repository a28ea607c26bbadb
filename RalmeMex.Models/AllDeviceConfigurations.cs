/*
 * Wraps a list of device configurations read from a JSON property named DeviceConfiguration.
 */
using RalmeMex.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class AllDeviceConfigurations
    {
        [JsonProperty("DeviceConfiguration")]
        public List<DeviceConfiguration> DeviceConfigurationsList;
    }
}
