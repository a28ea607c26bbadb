/*
 * Supplies a sqlite-net SQLiteConnection for local storage.
 */
using SQLite;

namespace RalmeMex.Interfaces.Services
{
    public interface ISqlite
    {
        SQLiteConnection GetConnection();
    }
}
