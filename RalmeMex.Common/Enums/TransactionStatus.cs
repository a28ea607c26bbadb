namespace RalmeMex.Common.Enums
{
    /// <summary>
    /// Failed is 0, so a default value reads as failed. Failure is another name for Failed.
    /// </summary>
    public enum TransactionStatus
    {
        Failed = 0,
        Success = 1,
        PARTIAL = 2,
        Failure = Failed
    }
}
