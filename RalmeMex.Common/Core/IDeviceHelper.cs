/*
 * Exposes two read-only strings: an iOS value and runtime platform.
 */
namespace RalmeMex.Common.Core
{
    public interface IDeviceHelper
    {
        string iOS { get; }
        string RuntimePlatform { get; }
    }
}
