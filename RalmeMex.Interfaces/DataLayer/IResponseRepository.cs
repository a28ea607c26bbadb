namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Templates of question responses.
    /// </summary>
    public interface IResponseRepository : IBaseRepository<Entities.ResponseTemplate>
    {
    }
}
