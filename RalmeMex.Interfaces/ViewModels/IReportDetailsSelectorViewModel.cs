namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Report details selector page.
    /// </summary>
    public interface IReportDetailsSelectorViewModel : IViewModelBase
    {
    }
}
