using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.Interfaces
{
    /// <summary>
    /// Yesterday's report page.
    /// </summary>
    public interface IYesterdayReportViewModel : IViewModelBase
    {
    }
}
