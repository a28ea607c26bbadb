namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Controls the device's hardware scanner through DataWedge.
    /// </summary>
    public interface IDataWedgeHelper
    {
        /// <summary>
        /// Returns the DataWedge Enabled or Not
        /// </summary>
        /// <returns></returns>
        bool IsDataWedgeEnabled();
        /// <summary>
        /// Register DataWedge
        /// </summary>
        void RegisterDataWedge();

        /// <summary>
        /// Unregister DataWedge
        /// </summary>
        void UnregisterDataWedge();

        /// <summary>
        /// Enable Datawedge It's kind of GetDataWedgeStatus method
        /// </summary>
        void SendEnabledBroadcast();

        /// <summary>
        /// Get DataWedge profile
        /// </summary>
        void GetActiveDataWedgeProfile();

        /// <summary>
        /// Switch To DataWedge Profile
        /// </summary>
        void SwitchToDWProfile();

        /// <summary>
        /// Enable Scanner
        /// </summary>
        void EnableScanner();

        /// <summary>
        /// Disable Scanner
        /// </summary>
        void DisableScanner();
    }
}
