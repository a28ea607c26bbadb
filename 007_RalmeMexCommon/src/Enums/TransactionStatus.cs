namespace RalmeMex.Common.Enums
{
    /// <summary>
    /// FAILED is 0, so a default value reads as failed.
    /// </summary>
    public enum TransactionStatus
    {
        FAILED = 0,
        SUCCESS = 1,
        PARTIAL = 2
    }
}
