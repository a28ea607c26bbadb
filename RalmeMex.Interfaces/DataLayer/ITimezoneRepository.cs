using RalmeMex.Entities;

namespace RalmeMex.Interfaces.DataLayer
{
    public interface ITimezoneRepository : IBaseRepository<Entities.TimezoneDetails>
    {
        /// <summary>
        /// Looks up stored details for the given local timezone id.
        /// </summary>
        TimezoneDetails GetLocalTimezone(string localTimezoneId);

        /// <summary>
        /// The first stored time zone, or null while the table is empty.
        /// </summary>
        TimezoneDetails FirstTableItem();
    }
}
