/*
 * Passes Device's iOS platform name and current runtime platform straight through, unchanged.
 */
using Xamarin.Forms;

namespace RalmeMex.Common.Core
{
    /// <summary>
    /// IDeviceHelper over Xamarin.Forms.Device.
    /// </summary>
    public class DeviceHelper : IDeviceHelper
    {
        public string iOS => Device.iOS;

        public string RuntimePlatform => Device.RuntimePlatform;
    }
}
