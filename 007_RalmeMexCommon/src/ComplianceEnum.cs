namespace RalmeMex.Common
{
    /// <summary>
    /// The values do not run in order: NonCompliant is 26, and InComplianceOutOfPreferedRange (96)
    /// equals 32 + 64, the Low and High values added together. Do not renumber them.
    /// </summary>
    public enum ComplianceEnum
    {
        NotAnswered = 0,
        InCompliance = 1,
        OutOfCompliance = 2,
        NonCompliant = 26,
        InComplianceInPreferedRange = 5,
        OutOfComplianceLow = 10,
        OutOfComplianceHigh = 18,
        InComplianceOutOfPreferedLow = 32,
        InComplianceOutOfPreferedHigh = 64,
        InComplianceOutOfPreferedRange = 96
    }
}
