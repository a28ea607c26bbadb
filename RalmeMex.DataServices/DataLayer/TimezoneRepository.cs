/*
 * Reads rows of the TimezoneDetails table (primary key TimezoneId) through the shared base
 * repository, and GetLocalTimezone passes the column name TimezoneName to Find along with the
 * given id.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer
{
    public class TimezoneRepository : BaseRespository<TimezoneDetails>, ITimezoneRepository
    {

        public TimezoneRepository(ISqlite sqlite) : base(sqlite)
        {
            PrimaryKeyName = "TimezoneId";
            ForeignKeyName = string.Empty;
            TableName = "TimezoneDetails";
        }

        public TimezoneDetails GetLocalTimezone(string localTimezoneId) 
        {
            TimezoneDetails localTimeZone = null;
            // A null id skips the query and returns null; otherwise the caller gets whatever Find
            // yields, which can also be null.
            if (localTimezoneId != null)
            {
               localTimeZone = Find(localTimezoneId, "TimezoneName");              
            }
            return localTimeZone;
        }
    }
}
