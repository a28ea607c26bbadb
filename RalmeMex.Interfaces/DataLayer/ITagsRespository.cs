namespace RalmeMex.Interfaces.DataLayer
{
    /// <summary>
    /// Tags stored for questions and checklists.
    /// </summary>
    public interface ITagsRespository : IBaseRepository<Entities.Tags>
    {
    }
}
