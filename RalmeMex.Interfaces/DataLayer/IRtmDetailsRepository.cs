namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Stored RTM details.
    /// </summary>
    public interface IRtmDetailsRepository : IBaseRepository<Entities.RtmDetails>
    {
    }
}
