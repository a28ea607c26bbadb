using System.Collections.Generic;

namespace RalmeMex.Entities
{
   /// <summary>
   /// Holds four translation lists. The constructor creates none of them, so each stays null until
   /// assigned or deserialized, and callers must check for null before iterating.
   /// </summary>
   public sealed class AllTranslations
    {

        public AllTranslations()
        {

        }

        /// <summary>
        /// List of language translations for messages
        /// </summary>
        public List<CodeValueTranslation> CodeValueTranslations
        {
            get;
            set;
        }

        /// <summary>
        /// List of language translations for alternative food
        /// items
        /// </summary>
        public List<FoodItemTranslation> FoodItemTranslations
        {
            get;
            set;
        }

        /// <summary>
        /// List of language translations for trainings
        /// </summary>
        public List<TrainingTranslation> TrainingTranslations
        {
            get;
            set;
        }

        /// <summary>
        /// List of language translations for corrective actions
        /// questions, responses, alerts
        /// </summary>
        public List<TextValueTranslation> TextValueTranslations
        {
            get;
            set;
        }
    }
}
