namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Help page of the company selection.
    /// </summary>
    public interface ICompanySelectionHelpViewModel : IViewModelBase
    {
    }
}
