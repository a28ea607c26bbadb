namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Custom temperature gauge settings of a device.
    /// </summary>
    public interface ICustomTempGaugeStorageService : IBaseRepository<Entities.CustomTempGaugeSettings>
    {
    }
}
