/*
 * Holds short language codes on the mobile side and region-qualified tags on the server side;
 * Spanish has two server tags.
 */
namespace RalmeMex.Common
{
    public static class MOBILELANGUAGESUPPORTED
    {

        public const string MOBILESPANISH_LA = "es";

        public const string MOBILEPORTGUAL_BRIZAL = "pt";

        public const string SERVERSPANISH_LA = "es-LA";

        public const string SERVERSPANISH_MX = "es-MX";

        public const string SERVERPORTGUAL_BRIZAL = "pt-BR";
    }
}
