namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that checks the associate's clock status.
    /// </summary>
    public interface ITimerActivityCheckClockStatus : ITimerActivity
    {
    }
}
