/*
 * Routes translation lookups by numeric id to one of four repositories, one for each kind of
 * translated item: text values, code values, training and food items. Each Get method passes its
 * id unchanged to the matching repository fetch and returns the result as is. Behaviour for an
 * unknown id is therefore whatever that repository does. The repositories are injected through the
 * constructor and held in readonly fields.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices
{
    public class TranslationService : ITranslationService
    {
        private readonly ITextValueTranslationRepository _textValueTranslationRepository;
        private readonly ICodeValueTranslationRepository _codeValueTranslationRepository;
        private readonly ITrainingTranslationRepository _trainingTranslationRepository;
        private readonly IFoodItemTranslationRepository _foodItemTranslationRepository;
        public TranslationService(ITextValueTranslationRepository textValueTranslationRepository, ICodeValueTranslationRepository codeValueTranslationRepository, ITrainingTranslationRepository trainingTranslationRepository, IFoodItemTranslationRepository foodItemTranslationRepository)
        {
            _textValueTranslationRepository = textValueTranslationRepository;
            _codeValueTranslationRepository = codeValueTranslationRepository;
            _trainingTranslationRepository = trainingTranslationRepository;
            _foodItemTranslationRepository = foodItemTranslationRepository;
        }

        /// <summary>
        /// There is no caching or mapping here, so each call reaches the code-value repository.
        /// </summary>
        public CodeValueTranslation GetTranslationCodeValue(int codeId)
        {
            return _codeValueTranslationRepository.FetchCodeValueTranslation(codeId);
        }

        /// <summary>
        /// The id is passed straight to the food-item repository.
        /// </summary>
        public FoodItemTranslation GetTranslationFoodItem(int foodItemId)
        {
            return _foodItemTranslationRepository.FetchFoodItemTranslation(foodItemId);

        }

        /// <summary>
        /// The id is passed straight to the text-value repository.
        /// </summary>
        public TextValueTranslation GetTranslationText(int textId)
        {
            return _textValueTranslationRepository.FetchTextTranslation(textId);
        }

        /// <summary>
        /// The id is passed straight to the training repository.
        /// </summary>
        public TrainingTranslation GetTranslationTraining(int trainingId)
        {
            return _trainingTranslationRepository.FetchTrainingTranslation(trainingId);
        }
    }
}
