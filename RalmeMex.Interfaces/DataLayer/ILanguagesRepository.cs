namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Languages configured for a device.
    /// </summary>
    public interface ILanguagesRepository : IBaseRepository<Entities.Languages>
    {
    }
}
