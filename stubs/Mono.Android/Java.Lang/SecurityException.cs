// Stands in for Java.Lang.SecurityException: thrown where a permission is missing.
namespace Java.Lang
{
    public class SecurityException : RuntimeException
    {
        public SecurityException()
        {
        }

        public SecurityException(string message)
            : base(message)
        {
        }
    }
}
