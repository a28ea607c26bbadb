namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Company selection page.
    /// </summary>
    public interface ICompanySelectionViewModel : IViewModelBase
    {
    }
}
