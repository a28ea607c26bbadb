using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Timer that logs the user out after a period of inactivity.
    /// </summary>
    public interface ITimerAutoLogout : ITimerActivity
    {
        /// <summary>
        /// The time elapsed after prompting autologout warning
        /// </summary>
        Task AutoLogoutAfterSessionExpired();
    }
}
