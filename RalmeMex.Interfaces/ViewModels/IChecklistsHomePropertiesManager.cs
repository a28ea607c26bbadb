namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Checklist list state of the manager pages.
    /// </summary>
    public interface IChecklistsHomePropertiesManager : IChecklistsHomeProperties
    {
    }
}
