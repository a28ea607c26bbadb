using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Configurations are looked up by the selected device name rather than by a device id.
    /// </summary>
    public interface IBuletoothDeviceRepository : IBaseRepository<Entities.BluetoothDevices>
    {
        /// <summary>
        /// To fetch device configuration details
        /// </summary>
        /// <param name="SelectedBLEDeviceName"> selected  device name</param>
        /// <returns>Details of  given details</returns>
        Entities.BluetoothDevices FetchDeviceConfigurations(string SelectedBLEDeviceName);
    }
}
