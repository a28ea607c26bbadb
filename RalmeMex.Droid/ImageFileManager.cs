/*
 * Stores, loads, deletes, uploads and downloads image and data files for the app. Local paths are
 * built as personal folder, then folder name, then file name, so SaveImage, LoadImage, DeleteImage
 * and GetAllFileNames all point at the same files. SaveDeviceImage scales a captured bitmap and
 * passes the JPEG bytes to SaveImage. The uploads wrap a file or a string as one multipart
 * form-data part, post it through the Rest builder, and report true only for a 200 or 201 reply.
 * DownloadImageIfUpdated keeps a local copy unless it is older than the server's update time, and
 * a static lock makes downloaded streams reach the disk one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

using Android.Graphics;

using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Interfaces.Services;

using Path = System.IO.Path;

namespace RalmeMex.Droid
{
    public class ImageFileManager : IImageFileManager
    {
        #region Private

        /// <summary>
        /// Because it is static, every instance shares it, so downloads started from different
        /// managers still copy their streams to disk one at a time.
        /// </summary>
        private static readonly object _lock = new object();

        #endregion

        #region Public Interface Implementation

        /// <summary>
        /// Every other local method here builds its paths from this same personal folder.
        /// </summary>
        public string GetStoragePath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public bool DoesImageExist(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <param name="onlyIfExist">true - returns path only if the file is already present in the folder and false - returns path whether or not the file is present in the folder.</param>
        public string GetPhysicalPath(string filename, string foldername, bool onlyIfExist = false)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path1 = Path.Combine(physicalDirectoryPath, foldername);

            var path = Path.Combine(path1, filename);

            // The path is built without touching the disk. For example, file a.jpg in folder X
            // gives personal/X/a.jpg, which is returned as is when onlyIfExist is false, and null
            // is returned when onlyIfExist is true and that file is absent.
            if (!onlyIfExist || (onlyIfExist && File.Exists(path)))
            {
                return path;
            }

            return null;
        }

        /// <summary>
        /// Moves the file at originalFilePath to personal/foldername/filename, replacing any file
        /// already there, and then overwrites the moved file with content when content is
        /// non-empty; the destination path is returned.
        /// </summary>
        public string SaveImage(string originalFilePath, string filename, string foldername, byte[] content)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path1 = Path.Combine(physicalDirectoryPath, foldername);

            var path = Path.Combine(path1, filename);

            // The target folder is created when needed, so the move below does not fail on a first
            // save into a new folder.
            if (!Directory.Exists(path1))
            {
                Directory.CreateDirectory(path1);
            }

			// Any existing destination is removed first, because File.Move throws when the
			// destination file already exists.
			if (File.Exists(path))
			{
				File.Delete(path);
			}
            
            // In case old file exists take backup before create new file
            if (File.Exists(path))
            {
                File.Move(path, path + ".bkp");
            }

            // If the move throws, for example because the source is missing, any .bkp copy is
            // moved back to the destination and the exception goes on to the caller.
            try
            {
                // Move the Image File from Cache to local storage
                File.Move(originalFilePath, path);

                if (File.Exists(path + ".bkp"))
                {
                    File.Delete(path + ".bkp");
                }
            }
            catch (Exception exc)
            {
                // In case new file causes exception - restore the Old file.
                if (File.Exists(path + ".bkp"))
                {
                    File.Move(path + ".bkp", path);
                }
                throw exc;
            }

            // When content is null or empty, the moved original is kept as the result;
            // SaveDeviceImage uses this step to replace the original with its scaled JPEG.
            if (content != null && content.Length > 0)
            {
                File.WriteAllBytes(path, content); // Create the file after deleting existing file
            }

            return path;
        }

        /// <summary>
        /// File.ReadAllBytes throws when the file is missing, so check first with DoesImageExist or
        /// GetPhysicalPath with onlyIfExist true if that can happen.
        /// </summary>
        public byte[] LoadImage(string filename, string foldername)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(physicalDirectoryPath, foldername, filename);

            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Removes the folder and everything below it; if the folder does not exist, nothing
        /// happens.
        /// </summary>
        public void DeleteImagesFolder(string foldername)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(physicalDirectoryPath, foldername);

            if (Directory.Exists(path))
            {
                Directory.Delete(path, true); //Delete with subfolders and files in it. 
            }
        }

        /// <summary>
        /// Both DeleteImage overloads do nothing when the file is absent.
        /// </summary>
        public void DeleteImage(string filename, string foldername)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(physicalDirectoryPath, foldername, filename);

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public void DeleteImage(string filepath)
        {
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }

        /// <summary>
        /// The list holds full paths, not bare names, because EnumerateFiles puts the folder path
        /// in front of each name; a missing folder gives null, not an empty list.
        /// </summary>
        public List<string> GetAllFileNames(string foldername)
        {
            var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var path = Path.Combine(physicalDirectoryPath, foldername);

            if (Directory.Exists(path))
            {
                return Directory.EnumerateFiles(path).ToList<string>();
            }
            return null;

        }

        /// <summary>
        /// Deletes each file in the folder whose full path is not in imageNames; the paths from
        /// GetAllFileNames are full paths, so an entry given as a bare name never matches and that
        /// file is deleted.
        /// </summary>
        public void DeleteUnusedImages(string folderName, List<string> imageNames)
        {
            if (imageNames.IsNotNullAndCountNotZero())
            {
                List<string> commentImages = GetAllFileNames(folderName);
                // A missing folder gives null here, so there is nothing to clean up.
                if (commentImages == null)
                {
                    return;
                }
                foreach (string image in commentImages)
                {
                    if (!imageNames.Contains(image))
                    {
                        DeleteImage(image);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Posts the file as one form-data part named CommentImageFile, with its own file name and
        /// an image/jpeg type; the file stream stays open for the whole awaited request because
        /// both using blocks enclose it.
        /// </summary>
        public async Task<bool> UploadImage(Uri uri, string filepath)
        {
            using (FileStream fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                using (var fileContent = new StreamContent(fileStream))
                {
                    fileContent.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse("form-data");
                    fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("name", "CommentImageFile"));
                    fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("filename", Path.GetFileName(filepath)));
                    fileContent.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
                    
                    var content = new MultipartFormDataContent();
                    content.Add(fileContent);
                    try
                    {
                        // success is set only inside the success action and only for 200 OK or 201
                        // Created, so any other status leaves it false; an exception is logged and
                        // also returns false.
                        bool success = false;
                        var result = await Rest.Post<MultipartFormDataContent>(uri, content)
                            .WithTrackingIndicator("R1073")
                            .WithSendContentType(RestBuilder.SendContentType.Multipart, res => content)
                            .WithSuccessAction(res =>
                            {
                                if (res.StatusCode == System.Net.HttpStatusCode.OK || res.StatusCode == System.Net.HttpStatusCode.Created)
                                {
                                    success = true;
                                }
                            })
                            .ExecuteAsync();
                        return success;                        
                    }
                    catch (Exception exc)
                    {
                        exc.Log(GetType().FullName);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Does the same multipart upload as UploadImage, but names the part CommentDBFile with a
        /// generic binary type, and it blocks on ExecuteAsync().Result instead of awaiting, so the
        /// calling thread waits until the request ends.
        /// </summary>
        public async Task<bool> UploadMobileSqlDB(Uri uri, string filepath)
        {
            using (FileStream fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                using (var fileContent = new StreamContent(fileStream))
                {
                    fileContent.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse("form-data");
                    fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("name", "CommentDBFile"));
                    fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("filename", Path.GetFileName(filepath)));
                    fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                    var content = new MultipartFormDataContent();
                    content.Add(fileContent);
                    try
                    {
                        bool success = false;
                        RestResult<MultipartFormDataContent, MultipartFormDataContent> errorResult = null;
                        RestResult<MultipartFormDataContent, MultipartFormDataContent> result = Rest.Post<MultipartFormDataContent>(uri, content)
                            .WithTrackingIndicator("R1083")
                            .WithSendContentType(RestBuilder.SendContentType.Multipart, res => content)
                            .WithFailureAction(res => errorResult = res)
                            .WithExceptionAction(res => errorResult = res)
                            .WithSuccessAction(res =>
                            {
                                if (res.StatusCode == System.Net.HttpStatusCode.OK || res.StatusCode == System.Net.HttpStatusCode.Created)
                                {
                                    success = true;
                                }
                            })
                            .ExecuteAsync().Result;

                        // Disposing the multipart content also disposes the part it holds; the
                        // using blocks then close the file stream.
                        content.Dispose();
                        return success;
                    }
                    catch (Exception exc)
                    {
                        exc.Log(GetType().FullName);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the acontent string instead of a file: filepath only supplies the part's file
        /// name and is never opened. In all other ways it matches UploadMobileSqlDB, including the
        /// blocking wait and the tracking indicator.
        /// </summary>
        public async Task<bool> UploadMobileJSON(Uri uri, string filepath, string acontent)
        {
            // The content is sent as UTF-8 bytes.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(acontent)))
            using (var fileContent = new StreamContent(ms))
            {
                fileContent.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse("form-data");
                fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("name", "CommentDBFile"));
                fileContent.Headers.ContentDisposition.Parameters.Add(new NameValueHeaderValue("filename", Path.GetFileName(filepath)));
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                var content = new MultipartFormDataContent();
                content.Add(fileContent);
                try
                {
                    bool success = false;
                    RestResult<MultipartFormDataContent, MultipartFormDataContent> errorResult = null;
                    RestResult<MultipartFormDataContent, MultipartFormDataContent> result = Rest.Post<MultipartFormDataContent>(uri, content)
                        .WithTrackingIndicator("R1083")
                        .WithSendContentType(RestBuilder.SendContentType.Multipart, res => content)
                        .WithFailureAction(res => errorResult = res)
                        .WithExceptionAction(res => errorResult = res)
                        .WithSuccessAction(res =>
                        {
                            if (res.StatusCode == System.Net.HttpStatusCode.OK || res.StatusCode == System.Net.HttpStatusCode.Created)
                            {
                                success = true;
                            }
                        })
                        .ExecuteAsync().Result;

                    content.Dispose();
                    return success;
                }
                catch (Exception exc)
                {
                    exc.Log(GetType().FullName);
                    return false;
                }
            }
        }

        /// <summary>
        /// Decodes the image at imagePath, scales it to width by height without filtering, and
        /// encodes it as JPEG at quality 100. SaveImage then moves the original into the folder and
        /// overwrites it with these scaled bytes.
        /// </summary>
        public string SaveDeviceImage(byte[] byteArray, string imagePath, int height, int width, string fileName, string folderName)
        {
            try
            {
                using (var stream = new MemoryStream())
                using (var cachedBitmap = BitmapFactory.DecodeFile(imagePath))
                {

                    // DecodeFile gives null for a missing or unreadable image; null is then
                    // returned and nothing is moved.
                    if (cachedBitmap != null)
                    {
                        using (Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(cachedBitmap, width, height, false))
                        {
                            try
                            {
                                scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                            }
                            finally
                            {
                                // Both native bitmaps are recycled as soon as the JPEG is in the
                                // stream, even if Compress throws, which frees their pixel memory
                                // before the file work starts.
                                scaledBitmap.Recycle();
                                cachedBitmap.Recycle();
                            }
                        }
                        return SaveImage(imagePath, fileName, folderName, stream.ToArray());
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one passed up from SaveImage, is logged and turned into
                // a null result.
                exc.Log(GetType().FullName);
                return null;
            }

        }

        /// <summary>
        /// Returns key paired with the local path of an up-to-date copy, or with null when no copy
        /// was found or written or an error was logged.
        /// </summary>
        public async Task<KeyValuePair<string, string>> DownloadImageIfUpdated(string key, string imageUri, DateTime imageUpdatedDateTime, string intendedFileName, string intendedFolderName)
        {
            var returnValue = new KeyValuePair<string, string>(key, null);

            try
            {
                var physicalDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var directoryPath = Path.Combine(physicalDirectoryPath, intendedFolderName);

                var imagePath = Path.Combine(directoryPath, intendedFileName);
                // Spaces become underscores across the whole combined path, the personal folder
                // included, so folder name "X Y" is stored on disk as X_Y.
                imagePath = imagePath.Replace(" ", "_");
                directoryPath = directoryPath.Replace(" ", "_");
                                
                if (intendedFolderName != null && !Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // A local file is kept when its creation time is at or after the server's update
                // time in local time. For example, an update at 10:00 UTC on a UTC+2 device
                // compares as 12:00, so a file created at 12:05 is returned with no request.
                if (File.Exists(imagePath))
                {
                    var creationTime = File.GetCreationTime(imagePath);
                    if (creationTime >= imageUpdatedDateTime.ToLocalTime())
                    {
                        return new KeyValuePair<string, string>(key, imagePath);
                    }
                }

                // This is an anonymous GET; the file is written only in the success action, so any
                // other outcome leaves returnValue with a null path.
                var result = await Rest.Get<string>(imageUri)
                                       .WithTrackingIndicator("R1034")
                                       .WithAuthorizationRequired(false)
                                       .WithSuccessAction(res => {
                                           
                                           // FileMode.Create truncates an existing older copy, so
                                           // a stale file is replaced completely and not partly
                                           // overwritten.
                                           var outputStream = new FileStream(imagePath, FileMode.Create, FileAccess.Write);
                                                var responseStream = res.ResponseMessage.Content.ReadAsStreamAsync().Result;
                                               try
                                                {
                                                    // The copy happens under the static lock, so only
                                                    // one download writes to disk at a time.
                                                    lock (_lock)
                                                    {
                                                        if (outputStream != null && responseStream != null)
                                                        {
                                                           outputStream.Seek(0, SeekOrigin.Begin);
                                                            responseStream.CopyTo(outputStream);
                                                            returnValue = new KeyValuePair<string, string>(key, imagePath);
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    // When both streams exist, they are flushed and
                                                    // closed whether or not the copy succeeded.
                                                    if (outputStream != null && responseStream != null)
                                                    {
                                                        outputStream.Flush();
                                                        responseStream.Flush();
                                                        outputStream.Close();
                                                        responseStream.Close();
                                                        outputStream.Dispose();
                                                        responseStream.Dispose();
                                                    }
                                                }
                                       }).ExecuteAsync();

            }
            catch (Exception exc)
            {
                exc.Log(GetType().FullName);
            }

            return returnValue;
        }

        /// <summary>
        /// Writes content to Download/foldername/filename on external storage, replacing any
        /// earlier file. Unlike SaveImage it moves nothing, and with null or empty content it still
        /// returns the path even though no file exists there.
        /// </summary>
        public string SaveReportFile(string originalFilePath, string filename, string foldername, byte[] content)
        {
            var physicalDirectoryPath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, Android.OS.Environment.DirectoryDownloads); //To save in Download folder of Device
            var path1 = Path.Combine(physicalDirectoryPath, foldername);

            var path = Path.Combine(path1, filename);

            if (!Directory.Exists(path1))
            {
                Directory.CreateDirectory(path1);
            }

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            if (content != null && content.Length > 0)
            {
                File.WriteAllBytes(path, content); // Create the file after deleting existing file
            }


            return path;
        }

        #endregion

    }
}
