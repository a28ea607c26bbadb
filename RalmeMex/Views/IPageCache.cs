namespace RalmeMex.Views
{
    /// <summary>
    /// Marks a page whose instance is kept and reused rather than built again on each visit.
    /// </summary>
    public interface IPageCache
    {
    }
}
