namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Checklist list state of the department pages.
    /// </summary>
    public interface IChecklistsHomePropertiesDepartment : IChecklistsHomeProperties
    {
    }
}
