/*
 * Abstract base that gives derived entities a LanguageCode property.
 */
namespace RalmeMex.Entities
{
    public abstract class TranslationEntityBase
    {
        public string LanguageCode { get; set; }
    }
}
