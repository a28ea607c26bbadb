namespace RalmeMex.Common
{
    /// <summary>
    /// Values are fixed from 1 to 13; keep them unchanged because stored records hold these numbers.
    /// </summary>
    public enum SubmissionStatus
    {
        Submitted = 1,
        AutoSubmitted = 2,
        ManualSubmissionInitiated = 3,
        AlwaysOnDevice = 4,
        CreatedExpiredInstance = 5,
        SubmissionFailed = 6,
        NotSubmitted = 7,
        Completed = 8,
        CompleteExpired = 9,
        Draft = 10,
        ManuallySubmitted = 11,
        Saved = 12,
        SavedSynced = 13
    }
}
