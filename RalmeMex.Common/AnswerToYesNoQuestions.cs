/*
 * Holds the integer codes 1, 2 and 3 for yes, no and default answers, so 0 matches none of them.
 */
namespace RalmeMex.Common
{
    public static class AnswerToYesNoQuestions
    {
        public const int Yes = 1;
        public const int No = 2;
        public const int Default=3;
    }
}
