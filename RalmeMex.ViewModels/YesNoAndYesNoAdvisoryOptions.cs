namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Button numbers passed to SetAnswerForYesNoQuestion, as sent by the Yes and No buttons.
    /// </summary>
    public enum YesNoAndYesNoAdvisoryOptions
    {
        Yes = 1,
        No = 2
    }
}
