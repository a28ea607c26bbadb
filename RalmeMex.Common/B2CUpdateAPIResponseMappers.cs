/*
 * Holds response keys; CodeId is PascalCase through nameof, while statusCode and content are
 * camelCase literals.
 */
namespace RalmeMex.Common
{
    public static class B2CUpdateAPIResponseMappers
    {
        public const string CodeId = nameof(CodeId);
        public const string StatusCode = "statusCode";
        public const string Content = "content";
    }
}
