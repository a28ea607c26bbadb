/*
 * Contract for asynchronously saving a CustomWebView under a file name, yielding a string, and
 * deleting by file name.
 */
using System.Threading.Tasks;
using RalmeMex.Controls;

namespace RalmeMex
{
    public interface IWebViewFileManager
    {
        Task<string> SaveFile(string filename, CustomWebView customWebView);
        void DeleteFile(string filename);
    }
}
