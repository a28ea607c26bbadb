/*
 * Holds the failure type labels, the lowercase safety and quality words and a text separator. The
 * separator has a space on each side of the colon.
 */
namespace RalmeMex.Common
{
    public static class DYNAMICCAFAILTYPES
    {
        public const string DYNAMIC_CHECKLIST_SAFETY_FAIL = "Checklist Food Item CA Safety";

        public const string DYNAMIC_CHECKLIST_QUALITY_FAIL = "Checklist Food Item CA Quality";
        public const string DYNAMIC_CHECKLIST_SAFETY = "safety";

        public const string DYNAMIC_CHECKLIST_QUALITY = "quality";

        public const string DYNAMIC_CHECKLIST_TEXT_SEPARATOR = " : ";

    }
}
