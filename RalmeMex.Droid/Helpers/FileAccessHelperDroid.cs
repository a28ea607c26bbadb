using System.IO;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;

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
        /// until a checkpoint writes them in; a copy of it is taken after one.
        /// </summary>
        public void CopyFile(string sourceFilename, string destinationFilename, bool overwrite)
        {
            var source = GetLocalFilePath(sourceFilename);
            if (File.Exists(source + "-wal"))
            {
                MGMDatabase.DbConnection.ExecuteScalar<int>("PRAGMA wal_checkpoint(FULL);");
            }

            File.Copy(source, GetLocalFilePath(destinationFilename), overwrite);
        }

        public bool DoesFileExist(string fileName)
        {
            return File.Exists(GetLocalFilePath(fileName));
        }
    }
}
