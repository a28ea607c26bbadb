/*
 * Key strings for a training department entry: corporate account id and name, area text id, name
 * and value name, language id and code. Values equal their member names.
 */
namespace RalmeMex.Common
{
    public static class TrainingDepartmentJSONPropertyMapper
    {
        public const string CorporateAccountId = "CorporateAccountId";
        public const string CorporateAccountName = "CorporateAccountName";
        public const string AreaTextId = "AreaTextId";
        public const string AreaName = "AreaName";
        public const string AreaValueName = "AreaValueName";
        public const string LanguageId = "LanguageId";
        public const string LanguageCode = "LanguageCode";
    }
}
