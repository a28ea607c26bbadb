/*
 * Takes a picture under an intended file name and folder name.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    public interface ICameraFeature
    {
        Task<string> TakePicture(string intendedFileName, string intendedFolderName);
    }
}
