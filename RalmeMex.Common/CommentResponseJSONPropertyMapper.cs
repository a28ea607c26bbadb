/*
 * Holds comment keys; CommentImageName maps to ImageFileName, the same key the question mapper
 * uses for ImageFileName.
 */
namespace RalmeMex.Common
{
    public static class CommentResponseJSONPropertyMapper
    {
        public const string CommentTimestamp = nameof(CommentTimestamp);
        public const string CommentUser = nameof(CommentUser);
        public const string CommentText = nameof(CommentText);
        public const string CommentImageName = "ImageFileName";
    }
}
