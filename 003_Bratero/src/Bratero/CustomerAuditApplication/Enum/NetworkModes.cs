namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// How the app picks its connectivity state. Auto reads the live network (also named Automated
    /// and WhenAvailable); Online is also named OnlineHighRate.
    /// </summary>
    public enum NetworkModes
    {
        Auto,
        Online,
        Edge,
        HardOffline,
        Automated = Auto,
        WhenAvailable = Auto,
        OnlineHighRate = Online
    }
}
