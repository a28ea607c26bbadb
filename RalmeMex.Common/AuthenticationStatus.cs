namespace RalmeMex.Common
{
    /// <summary>
    /// Members have implicit values from 0 in declaration order, so inserting one in the middle
    /// shifts every value after it.
    /// TimeOut, Failed, LoginFailed, LoginSucceeded and InProgress are other names for Timeout,
    /// Unauthorized, Unauthorized, Success and Processing.
    /// </summary>
    public enum AuthenticationStatus
    {
        Success,
        Unauthorized,
        Timeout,
        Error,
        Processing,
        SetupRequired,
        forceupdrage,
        PasswordReset,
        UnauthorisedJalvavia,
        TimeOut = Timeout,
        Failed = Unauthorized,
        LoginFailed = Unauthorized,
        LoginSucceeded = Success,
        InProgress = Processing
    }
}
