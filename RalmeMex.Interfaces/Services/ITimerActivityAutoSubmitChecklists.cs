using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer activity that finds and submits checklists automatically
    /// </summary>
    public interface ITimerActivityAutoSubmitChecklists : ITimerActivity
    {
        /// <summary>
        /// find checklist which are good for auto-submit and submit them one by one
        /// </summary>
        /// <returns></returns>
        Task FindChecklistsToSubmit(bool isOfflineBatchSubmitAllowed = true);
    }
}
