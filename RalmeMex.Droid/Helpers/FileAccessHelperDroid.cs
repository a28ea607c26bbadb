using System.IO;
using RalmeMex.Interfaces;
using SQLite;

namespace RalmeMex.Droid.Helpers
{
    /// <summary>
    /// Files by name in the app's personal folder, where the SQLite database lives.
    /// </summary>
    public class FileAccessHelperDroid : IFileAccessHelper
    {
        public string GetLocalFilePath(string fileName)
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);
        }

        /// <summary>
        /// The database runs in write-ahead mode, which keeps its latest pages in a file beside it
        /// until a checkpoint writes them in; a copy of it is taken after one, run on a connection of its
        /// own so that a statement the app's shared connection has open doesn't lock it out.
        /// </summary>
        public void CopyFile(string sourceFilename, string destinationFilename, bool overwrite)
        {
            var source = GetLocalFilePath(sourceFilename);
            if (File.Exists(source + "-wal"))
            {
                using (var connection = new SQLiteConnection(source))
                {
                    connection.ExecuteScalar<int>("PRAGMA wal_checkpoint(FULL);");
                }
            }

            File.Copy(source, GetLocalFilePath(destinationFilename), overwrite);
        }

        public bool DoesFileExist(string fileName)
        {
            return File.Exists(GetLocalFilePath(fileName));
        }
    }
}
