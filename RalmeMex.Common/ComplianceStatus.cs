namespace RalmeMex.Common
{
    /// <summary>
    /// Compliant is 1 and Noncompliant is 2; the default 0 matches neither.
    /// </summary>
    public enum ComplianceStatus
    {
        Compliant =1,
        Noncompliant =2
    }
}
