namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// How the app picks its connectivity state. Auto reads the live network and is also named
    /// Automated, WhenAvailable, Online and OnlineHighRate; Edge and HardOffline are manual modes.
    /// </summary>
    public enum NetworkModes
    {
        Auto,
        Edge,
        HardOffline,
        Automated = Auto,
        WhenAvailable = Auto,
        Online = Auto,
        OnlineHighRate = Auto
    }
}
