namespace Bratero.MarketGuard365.Mobile.Interfaces
{
    /// <summary>
    /// Store report page.
    /// </summary>
    public interface IStoreReportViewModel
    {
    }
}
