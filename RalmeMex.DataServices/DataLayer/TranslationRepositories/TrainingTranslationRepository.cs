/*
 * Fetches a training translation by its TrainingId primary key. When no row is found, it returns a
 * placeholder whose name, description and URL hold the app's missing-translation text, so a
 * completed lookup does not return null.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TranslationRepositories
{
    public class TrainingTranslationRepository: BaseRespository<TrainingTranslation>, ITrainingTranslationRepository
    {
        public TrainingTranslationRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "TrainingTranslation";
            PrimaryKeyName = "TrainingId";
            ForeignKeyName = string.Empty;
        }

        public TrainingTranslation FetchTrainingTranslation(int trainingId)
        {
            TrainingTranslation trainingTranslation = Find(trainingId, StorageKeyType.PrimaryKey);
            if (trainingTranslation == null)
            {
                // The placeholder has TrainingId 0 rather than the requested id and takes the
                // currently selected language code. It is not saved; it exists only in the
                // returned object.
                trainingTranslation = new TrainingTranslation
                {
                    TrainingId = 0,
                    TrainingName = AppConfig.Translate.GetValue("MISSING_TRANSLATION"),
                    TrainingDescription = AppConfig.Translate.GetValue("MISSING_TRANSLATION"),
                    TrainingUrl = AppConfig.Translate.GetValue("MISSING_TRANSLATION"),
                    LanguageCode = AppConfig.SelectedLanguageCode
                };
            }
            return trainingTranslation;
        }
    }
}
