namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that checks the network state.
    /// </summary>
    public interface ITimerActivityNetworkCheck : ITimerActivity
    {
    }
}
