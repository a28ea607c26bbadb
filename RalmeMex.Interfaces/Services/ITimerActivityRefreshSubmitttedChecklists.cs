namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that refreshes the submitted checklists.
    /// </summary>
    public interface ITimerActivityRefreshSubmitttedChecklists : ITimerActivity
    {
    }
}
