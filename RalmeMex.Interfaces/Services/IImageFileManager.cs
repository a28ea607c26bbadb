using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Image and file storage for checklist photos and reports.
    /// </summary>
    public interface IImageFileManager
    {
        /// <summary>
        /// Gets the image storage path
        /// </summary>
        /// <returns>The storage path.</returns>
        string GetStoragePath();

        /// <summary>
        /// Takes a full path, not a file name and folder.
        /// </summary>
        bool DoesImageExist(string filePath);

        /// <summary>
        /// With onlyIfExist set, a missing file gives no path.
        /// </summary>
        string GetPhysicalPath(string filename, string foldername, bool onlyIfExist = false);

        /// <summary>
        /// Loads and image from local storage
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="filename">Filename.</param>
        byte[] LoadImage(string filename, string foldername);

        /// <summary>
        /// Deletes the image from local disk
        /// </summary>
        /// <param name="filename">The file to delete.</param>
        void DeleteImage(string filename, string foldername);

        /// <summary>
        /// Deletes by full path rather than by name and folder.
        /// </summary>
        void DeleteImage(string filepath);
        /// <summary>
        /// Deletes files in the folder whose names are not in imageNames.
        /// </summary>
        void DeleteUnusedImages(string folderName, List<string> imageNames);

        /// <summary>
        ///  Returns filenames for the given folder
        /// </summary>
        /// <param name="foldername">Foldername.</param>
        List<string> GetAllFileNames(string foldername);

        /// <summary>
        /// Uploads and image from local storage
        /// </summary>
        /// <param name="filepath">File path.</param>
        Task<bool> UploadImage(Uri uri, string filepath);

        /// <summary>
        /// Uploads a JSON file along with the given content.
        /// </summary>
        Task<bool> UploadMobileJSON(Uri uri, string filepath, string acontent);
        /// <summary>
        /// Uploads the local SQLite database file.
        /// </summary>
        Task<bool> UploadMobileSqlDB(Uri uri, string filepath);

        /// <summary>
        /// Removes the whole folder with every image in it.
        /// </summary>
        void DeleteImagesFolder(string foldername);

        /// <summary>
        /// Saves a device photo at the given height and width, and returns its stored path.
        /// </summary>
        string SaveDeviceImage(byte[] byteArray, string imagePath, int height, int width, string fileName, string folderName);

        /// <summary>
        /// Saves raw content under a name and folder, and returns its stored path.
        /// </summary>
        string SaveImage(string originalFilePath, string filename, string foldername, byte[] content);

        /// <summary>
        /// Stores report content under a name and folder.
        /// </summary>
        string SaveReportFile(string originalFilePath, string filename, string foldername, byte[] content);

        /// <summary>
        /// Downloads only when the image is newer than the stored copy; the pair returned is keyed
        /// by key.
        /// </summary>
        Task<System.Collections.Generic.KeyValuePair<string, string>> DownloadImageIfUpdated(string key, string imageUri, DateTime imageUpdatedDateTime, string intendedFileName, string intendedFolderName);
    }
}
