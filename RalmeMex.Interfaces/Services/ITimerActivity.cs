using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// A task run on a timer.
    /// </summary>
    public interface ITimerActivity
    {
        /// <summary>preferred interval</summary>
        int DesiredTimerInterval { get; }

        /// <summary>
        /// index gives this activity's place in the registration order.
        /// </summary>
        Task<bool> OnRegistration(int index);

        /// <summary>
        /// Execution after receiving notification
        /// </summary>
        Task<bool> OnScheduleAsync();

        /// <summary>
        /// Execution of OnStop or completion
        /// </summary>
        bool OnStopOrCompletion();

        /// <summary>
        /// Name used to identify the activity.
        /// </summary>
        string TimerActivityName { get; }
    }
}
