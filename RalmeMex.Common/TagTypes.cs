/*
 * Tag targets numbered 1 to 3: checklist, question, corrective action.
 */
namespace RalmeMex.Common
{
    public enum TagTypes
    {
        Checklist = 1,
        Question = 2,
        CorrectiveAction = 3
    }
}
