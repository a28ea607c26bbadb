/*
 * Holds the two area keys, each equal to its constant name through nameof.
 */
namespace RalmeMex.Common
{
    public static class ChecklistAreaNameMapper
    {
        public const string AreaTextId = nameof(AreaTextId);
        public const string AreaName = nameof(AreaName);
    }
}
