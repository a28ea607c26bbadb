namespace Bratero.MarketGuard365.Mobile.Interfaces
{
    /// <summary>
    /// HACCP report page.
    /// </summary>
    public interface IHaccpViewModel
    {
    }
}
