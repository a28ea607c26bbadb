/*
 * Holds the JSON keys for a department training item: its identity, name, description, type, link,
 * account, language, active flag, area and region. Every value comes from nameof, so renaming a
 * constant changes its key. TrainingUrl here differs in case from TrainingURL in the CI training
 * mapper, so the two are different keys.
 */
namespace RalmeMex.Common
{
    public static class DepartmentTrainingItemJSONPropertyMapper
    {

        public const string TrainingId = nameof(TrainingId);
        public const string TrainingName = nameof(TrainingName);
        public const string TrainingDescription = nameof(TrainingDescription);
        public const string TrainingTypeId =nameof(TrainingTypeId);
        public const string TrainingType = nameof(TrainingType);
        public const string TrainingUrl = nameof(TrainingUrl);
        public const string CorporateAccountId = nameof(CorporateAccountId);
        public const string LanguageId = nameof(LanguageId);
        public const string LanguageCode = nameof(LanguageCode);
        public const string ActiveFlag = nameof(ActiveFlag);
        public const string AreaTextId =nameof(AreaTextId);
        public const string Area = nameof(Area);
        public const string GlobalRegionId = nameof(GlobalRegionId);
    }
}
