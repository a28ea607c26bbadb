// Stands in for Java.Lang.RuntimeException.
namespace Java.Lang
{
    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message)
            : base(message)
        {
        }
    }
}
