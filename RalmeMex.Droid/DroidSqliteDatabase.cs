using System;
using System.IO;
using RalmeMex.Interfaces.Services;
using SQLite;
using RalmeMex.Droid;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Runtime.InteropServices;

[assembly: Dependency(typeof(DroidSqliteDatabase))]

namespace RalmeMex.Droid
{
    public class DroidSqliteDatabase : ISqlite
    {
        /// <summary>
        /// Static, so every instance shares one connection; it stays null until the first
        /// GetConnection call.
        /// </summary>
        private static SQLiteConnection _sqlDb;

        [DllImport("libe_sqlite3.so", EntryPoint = "sqlite3_shutdown")]
        internal static extern int sqlite3_shutdown();

        [DllImport("libe_sqlite3.so", EntryPoint = "sqlite3_initialize")]
        internal static extern int sqlite3_initialize();

        [DllImport("libe_sqlite3.so", EntryPoint = "sqlite3_config")]
        internal static extern int sqlite3_config(int configOption);

        private static SQLiteConnection DbConnection
        {
            get { return _sqlDb; }
            set { _sqlDb = value; }
        }

        public SQLiteConnection GetConnection()
        {
            if (DbConnection == null)
            {
                string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                string path = Path.Combine(documentsPath, "MGM_SQLite.db3");

              // The library is shut down before sqlite3_config because that call only takes effect
              // while SQLite is not initialized. sqlite3_initialize then restarts it with option 3
              // applied.
              int shutOut= sqlite3_shutdown();

                int configOut = sqlite3_config(3);

                int initOut= sqlite3_initialize();
                Console.WriteLine(path);
                // A missing file is opened with explicit create, read-write, full-mutex and
                // shared-cache flags; an existing file uses the library's default open flags.
                if (!File.Exists(path))
                {
                    DbConnection = new SQLiteConnection(path, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.SharedCache, true);

                }
                else
                {
                    DbConnection = new SQLiteConnection(path, true);
                }

                DbConnection.ExecuteScalar<string>("PRAGMA read_uncommitted = true;");

                // NORMAL synchronous is used together with the write-ahead journal mode set just
                // below.
                DbConnection.ExecuteScalar<string>("PRAGMA synchronous = NORMAL;");

                /* 

                PRAGMA schema.synchronous = OFF | 0 |
                                            NORMAL | 1 |
                                            FULL | 2 |
                                            EXTRA | 3 ;

                 */
                DbConnection.ExecuteScalar<string>("PRAGMA journal_mode=wal;");
            }

            // Trace is switched on at every call, not only when the connection is first created.
            DbConnection.Trace = true;
            return DbConnection;
        }
    }
}
