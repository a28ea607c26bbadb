/*
 * Two fixed corporate identifiers held as uppercase GUID-format strings, not Guid values.
 */
namespace RalmeMex.Common
{
    public static class JalvaviaCorporateIdentifierConstants
    {
        public const string JalvaviaUSCAIdentifier = "5DDF9C5C-DF07-4EB5-C9C2-39C0B953E3CB";
        public const string SamUSCAIdentifier = "089B3FA8-0C26-1D27-6A9E-39C0B9546064";
    }
}
