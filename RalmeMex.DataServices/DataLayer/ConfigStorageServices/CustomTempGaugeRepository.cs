/*
 * Repository for the CustomTempGaugeSettings table, keyed by Key with DeviceId as the foreign key.
 * InsertOrReplace in the device configuration repository uses that foreign key to clear one
 * device's gauge rows.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.ConfigStorageServices
{
    public class CustomTempGaugeRepository : BaseRespository<CustomTempGaugeSettings>, ICustomTempGaugeStorageService
    {
        public CustomTempGaugeRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "CustomTempGaugeSettings";
            PrimaryKeyName = "Key";
            ForeignKeyName = "DeviceId";
        }
    }
}
