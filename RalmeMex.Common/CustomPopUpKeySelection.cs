/*
 * Holds the parameter keys for the first and second popup button.
 */
namespace RalmeMex.Common
{
    public static class CustomPopUpKeySelection
    {
        public const string FIRST_BUTTON_KEY = "FirstButtonParam";
        public const string SECOND_BUTTON_KEY = "SecondButtonParam";
    }
}
