/*
 * Clock status codes as strings: word codes for not found or not required, digit codes for clocked
 * in, out or unknown.
 */
namespace RalmeMex.Common
{
    public static class Jalvaviaclockstatus
    {
        public const string JALVAVIA_CLOCKSTATUS_NOTFOUND = "NOT_FOUND";
        public const string JALVAVIA_CLOCKSTATUS_NOT_REQUIRED = "NOT_REQUIRED";
        public const string JALVAVIA_CLOCKSTATUS_CLOCKEDIN = "1";
        public const string JALVAVIA_CLOCKSTATUS_CLOCKEDOUT = "2";
        public const string JALVAVIA_CLOCKSTATUS_UNKOWN = "9";
    }
}
