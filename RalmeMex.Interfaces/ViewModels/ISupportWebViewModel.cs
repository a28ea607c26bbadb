namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Support web page.
    /// </summary>
    public interface ISupportWebViewModel : IViewModelBase
    {
    }
}
