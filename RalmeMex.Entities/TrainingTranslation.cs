using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Translated training name, description and link, one row per TrainingId.
    /// </summary>
    public sealed class TrainingTranslation : TranslationEntityBase
    {
        [PrimaryKey, NotNull]
        public int TrainingId { get; set; }

        public string TrainingName { get; set; }

        public string TrainingDescription { get; set; }

        public string TrainingUrl { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1}", TrainingId, TrainingName);
        }
    }
}
