namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Checklist report download page.
    /// </summary>
    public interface IDownloadChecklistReportViewModel : IViewModelBase
    {
    }
}
