/*
 * Stores configured languages in the Languages table, keyed on LanguageCode, with DeviceId as the
 * foreign key used to delete a device's rows.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TranslationStorageService
{
    public class LanguagesRepository : BaseRespository<Languages>, ILanguagesRepository
    {
        public LanguagesRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "Languages";
            PrimaryKeyName = "LanguageCode";
            ForeignKeyName = "DeviceId";
        }
    }
}
