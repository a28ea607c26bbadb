using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.Interfaces
{
    /// <summary>
    /// Reports home page.
    /// </summary>
    public interface IReportsHomeViewModel : IViewModelBase
    {
    }
}
