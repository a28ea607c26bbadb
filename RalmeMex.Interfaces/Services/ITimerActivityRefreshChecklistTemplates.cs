namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that refreshes the checklist templates.
    /// </summary>
    public interface ITimerActivityRefreshChecklistTemplates : ITimerActivity
    {
    }
}
