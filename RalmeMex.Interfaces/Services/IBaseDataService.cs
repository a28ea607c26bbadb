namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Marks the services that fetch and keep the app's data.
    /// </summary>
    public interface IBaseDataService
    {
    }
}
