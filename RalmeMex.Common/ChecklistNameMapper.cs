/*
 * Holds the checklist-name keys ListId, AreaTextId and ListName, each equal to its constant name
 * through nameof.
 */
namespace RalmeMex.Common
{
    public static class ChecklistNameMapper
    {
        public const string ListId = nameof(ListId);
        public const string AreaTextId = nameof(AreaTextId);
        public const string ListName = nameof(ListName);
    }
}
