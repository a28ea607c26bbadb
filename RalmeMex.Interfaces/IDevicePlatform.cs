/*
 * Reports the device identity, serial number, app install date, app version and RAM size.
 */
using System;

namespace RalmeMex.Interfaces
{
    public interface IDevicePlatform
    {
        string GetDeviceID();

        string GetDeviceSerialNumber();

        DateTime GetAppInstalledDate();

        string GetAppVersion();

        double GetRamMemorySize();
    }
}
