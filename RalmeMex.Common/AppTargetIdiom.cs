/*
 * Enumerates the two device idioms with explicit values 1 and 2, so 0 matches neither.
 */
namespace RalmeMex.Common
{
    public enum AppTargetIdiom
    {
        Tablet = 1,
        Phone = 2
    }
}
