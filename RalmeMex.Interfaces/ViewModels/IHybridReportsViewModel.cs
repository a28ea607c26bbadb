/*
 * Declares a view model exposing a settable report URI string.
 */
namespace RalmeMex.Interfaces.ViewModels
{
    public interface IHybridReportsViewModel : IViewModelBase
    {
        string ReportUri { get; set; }

    }
}
