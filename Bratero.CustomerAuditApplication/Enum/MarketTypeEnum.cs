namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// The market a build serves.
    /// </summary>
    public enum MarketTypeEnum
    {
        QSR,
        CN
    }
}
