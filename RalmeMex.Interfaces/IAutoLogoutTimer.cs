namespace RalmeMex.Interfaces
{
    /// <summary>
    /// Represents the idle time based auto logout implementation
    /// </summary>
    public interface IAutoLogoutTimer
    {
        /// <summary>
        /// Gets a flag indicating whether the Auto Log Out Timer is Active or not.
        /// </summary>
        bool IsTimerActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if we are currently logging out within a session (being in the app after login).
        /// </summary>
        bool InSessionLogout { get; set; }

        /// <summary>
        /// Gets or sets the date and time at which the session expires.
        /// </summary>
        System.DateTime SessionExpirationDateTime { get; set; }

        /// <summary>
        /// Starts the Logout Timer if not started.
        /// </summary>
        bool Start();

        /// <summary>
        /// Actions to be performed after timeout.
        /// </summary>
        bool OnLogout();

        /// <summary>
        /// Extends Timer Expiration Time.
        /// </summary>
        void SetTimerExtension();
    }
}
