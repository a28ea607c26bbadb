namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that checks the status of the open checklists.
    /// </summary>
    public interface ITimerActivityChecklistStatusCheck : ITimerActivity
    {
    }
}
