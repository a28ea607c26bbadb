namespace RalmeMex.Common
{
    /// <summary>
    /// Members have implicit values from 0 in declaration order, so inserting one in the middle
    /// shifts every value after it.
    /// </summary>
    public enum AuthenticationStatus
    {
        Success,
        Unauthorized,
        Timeout,
        Error,
        Processing,
        SetupRequired,
        forceupdrage
    }
}
