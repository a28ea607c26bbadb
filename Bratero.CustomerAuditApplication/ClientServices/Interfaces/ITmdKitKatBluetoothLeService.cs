namespace Bratero.CustomerAuditApplication.ClientServices.Interfaces
{
    /// <summary>
    /// The probe link of the TMD thermometer on older Android devices; the container hands it out
    /// as the IBluetoothLeService when that probe is chosen.
    /// </summary>
    public interface ITmdKitKatBluetoothLeService : IBluetoothLeService
    {
    }
}
