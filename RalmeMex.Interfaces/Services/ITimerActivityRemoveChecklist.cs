namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that removes expired checklists.
    /// </summary>
    public interface ITimerActivityRemoveChecklist : ITimerActivity
    {
    }
}
