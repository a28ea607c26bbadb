/*
 * Resolves local file paths, copies files with an overwrite choice, and checks whether a file
 * exists.
 */
namespace RalmeMex.Interfaces
{
    public interface IFileAccessHelper
    {
        string GetLocalFilePath(string fileName);

        void CopyFile(string sourceFilename, string destinationFilename, bool overwrite);

        bool DoesFileExist(string fileName);
    }
}
