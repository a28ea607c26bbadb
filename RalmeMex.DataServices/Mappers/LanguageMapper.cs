/*
 * Copies a language's code and name between the storage entity and the app model in either
 * direction, and null maps to null. DeviceConfigurationMapper uses the entity-to-model overload to
 * fill a device's configured languages.
 */
using RalmeMex.Entities;

namespace RalmeMex.DataServices.Mappers
{
    public static class LanguageMapper
    {
        public static Entities.Languages Map(Models.Languages model)
        {
            if (model == null)
            {
                return null;
            }

            return new Entities.Languages
            {
                LanguageCode = model.LanguageCode,
                LanguageName = model.LanguageName
            };
        }

        public static Models.Languages Map(Entities.Languages entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new Models.Languages
            {
                LanguageCode = entity.LanguageCode,
                LanguageName = entity.LanguageName
            };
        }
    }
}
