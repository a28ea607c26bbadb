using System.IO;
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

        public void CopyFile(string sourceFilename, string destinationFilename, bool overwrite)
        {
            File.Copy(GetLocalFilePath(sourceFilename), GetLocalFilePath(destinationFilename), overwrite);
        }

        public bool DoesFileExist(string fileName)
        {
            return File.Exists(GetLocalFilePath(fileName));
        }
    }
}
