/*
 * Key strings for a tag's text id, type id and mapping id.
 */
namespace RalmeMex.Common
{
    public static class TagsJSONPropertyMapper
    {
        public const string TagTextId = "TagTextId";
        public const string TagTypeId = "TagTypeId";
        public const string MappingId = "MappingId";
    }
}
