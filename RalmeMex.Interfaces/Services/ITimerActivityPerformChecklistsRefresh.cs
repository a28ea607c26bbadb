namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that refreshes the checklists when a refresh is due.
    /// </summary>
    public interface ITimerActivityPerformChecklistsRefresh : ITimerActivity
    {
    }
}
