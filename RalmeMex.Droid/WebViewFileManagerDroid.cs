/*
 * Downloads a web view's Uri into the app's personal folder under a given file name, and deletes
 * such files by name. When the view asks for authorization, it sends a bearer token from
 * ISessionManager. The assembly attribute registers the class with the Xamarin.Forms
 * DependencyService.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Droid;
using Prism.Ioc;

[assembly: Xamarin.Forms.Dependency(typeof(WebViewFileManagerDroid))]
namespace RalmeMex.Droid
{
    public class WebViewFileManagerDroid : IWebViewFileManager
    {
        public void DeleteFile(string filename)
        {
            // Uses the same personal folder as SaveFile, so a name returned there can be deleted
            // here.
            string webViewFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string tempPath = Path.Combine(webViewFilesPath, filename);
            // A missing file is skipped without error.
            if (File.Exists(tempPath))
                File.Delete(tempPath);
        }

        public async Task<string> SaveFile(string filename, CustomWebView customWebView)
        {
            string filePath = string.Empty;
            using (var client = new WebClient())
            {
                // Caching is off, so each call fetches the content again.
                client.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                var webViewFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // When this fails, for example with an empty Uri, nothing is downloaded and an
                // empty string is returned.
                if (webViewFilesPath != null && !string.IsNullOrEmpty(customWebView.Uri) && !File.Exists(webViewFilesPath))
                {
                    filePath = Path.Combine(webViewFilesPath, filename);
                    if (customWebView.UseAuthorization)
                    {
                        // A token is fetched for every authorized download.
                        var accessManager = Settings.Container.Resolve<ISessionManager>();

                        string accessToken = await accessManager.GetToken();
                        client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + accessToken);
                    }
                    await client.DownloadFileTaskAsync(customWebView.Uri, filePath);
                }
            }
            // Returns the full local path of the downloaded file.
            return filePath;
        }
    }
}
