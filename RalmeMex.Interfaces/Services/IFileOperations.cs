using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// File storage on the device, grouped by folder name.
    /// </summary>
    public interface IFileOperations
    {
        /// <summary>
        /// Create a File in Specified Path
        /// </summary>
        /// <param name="fileName">File Name</param>
        ///  <param name="fileContent">File Contents</param>
        Task CreateFileAsync(string folderName, string fileName, string fileContent);

        /// <summary>
        /// Retrieve List of File From Device
        /// </summary>
        /// <returns>The <see cref="List{string}"/></returns>
        Task<List<string>> GetFileNamesAsync(string folderName);

        /// <summary>
        /// The ReadFileAsync
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task<string> ReadFileAsync(string filePath);

        /// <summary>
        /// The DoesFileExist
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/></param>
        /// <returns>The <see cref="Task"/></returns>
        Task<bool> DoesFileExist(string filePath);
    }
}
