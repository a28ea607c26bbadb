/*
 * Holds the web addresses for the company's social media pages and main site as string constants,
 * so callers can open or show them without building the address themselves.
 */
namespace RalmeMex.Common
{
    public static class BrateroSocialMediaLinks
    {
        public const string Facebook = "https://www.facebook.com/bratero";
        public const string Instagram = "https://www.instagram.com/bratero_inc/";
        public const string Linkedin = "https://www.linkedin.com/company/bratero";
        public const string Twitter = "https://twitter.com/Bratero";
        public const string Youtube = "https://www.youtube.com/user/bratero";
        public const string BrateroLink = "https://www.bratero.example";
    }
}
