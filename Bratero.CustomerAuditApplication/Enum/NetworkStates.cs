namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Connectivity state of the app. The callers name one state under several names: Connected,
    /// ConnectedToNetwork and InternetAccess are Online; Disconnected and SinOptionInternet are
    /// Offline.
    /// </summary>
    public enum NetworkStates
    {
        Online,
        Offline,
        Slow,
        HardOffline,
        Connected = Online,
        ConnectedToNetwork = Online,
        InternetAccess = Online,
        Disconnected = Offline,
        SinOptionInternet = Offline
    }
}
