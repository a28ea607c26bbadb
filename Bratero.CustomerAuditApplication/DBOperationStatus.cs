namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// Outcome of a database write, compared with the number of rows it changed: SUCCESS is one
    /// row.
    /// </summary>
    public enum DBOperationStatus
    {
        SUCCESS = 1
    }
}
