using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    /// <summary>
    /// Same signature as ICameraFeature; callers should use the returned string, not
    /// intendedFileName.
    /// </summary>
    public interface ICameraService
    {
        /// <summary>
        /// Opens the device's camera app and pass the intended filename as picture name.
        /// </summary>
        /// <param name="intendedFileName">The intended file name.</param>
        /// <param name="intendedFolderName">Name of the intended folder.</param>
        /// <returns>The actual file that got captured</returns>
        Task<string> TakePicture(string intendedFileName, string intendedFolderName);
    }
}
