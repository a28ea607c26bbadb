/*
 * Takes a photo with the device camera, reads it into a byte array and stores it through an image
 * file manager resolved from the Prism container, returning the saved path. TakePicture awaits
 * CaptureImage, which logs a faulted or cancelled capture and yields null for it, so TakePicture
 * then returns null. If the save through SaveDeviceImage throws, SaveImage is used instead and the
 * captured file is deleted.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using Prism;
using Xamarin.Essentials;

namespace RalmeMex.Controls
{
    public class CameraFeatures : ICameraService
    {
		ILoggingService LoggingService { get; set; }

		/// <summary>
		/// Captured when the instance is created, so construction must happen on a thread with a
		/// synchronization context, or FromCurrentSynchronizationContext throws; the capture
		/// continuation later runs on that context.
		/// </summary>
		readonly TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        public async Task<string> TakePicture(string intendedFileName, string intendedFolderName)
        {
            try
            {
                var Cameraoptions = await CaptureImage();

                if (Cameraoptions != null)
                {
                    // Blocks on OpenReadAsync with Result; FileToByteArray disposes the stream
                    // after copying it.
                    var imgByteArray = FileToByteArray(Cameraoptions.OpenReadAsync().Result);
                    var imageFilemanager = Prism.Ioc.IContainerProviderExtensions.Resolve<IImageFileManager>(App.Current.Container); ;
                    string savedFilePath = null;
                    try
                    {
                        savedFilePath = imageFilemanager.SaveDeviceImage(imgByteArray, Cameraoptions.FullPath, 640, 480,
                                   intendedFileName, intendedFolderName);
                    }
                    catch(Exception ex)
                    {
                        // Fallback path: stores the same bytes without the 640 and 480 arguments,
                        // then removes the original capture file.
                        savedFilePath = imageFilemanager.SaveImage(Cameraoptions.FullPath,
                                  intendedFileName, intendedFolderName, imgByteArray);
                        imageFilemanager.DeleteImage(Cameraoptions.FullPath);
                        ex.Log("MoveFile failed. Used SaveImage and deleteImage {0}", ex.Message);
                    }
                    imgByteArray = null;
                    return savedFilePath;
                }
                 
            }
            catch (Exception ex)
            {
                // Any exception above ends here and the method returns null; the error is logged
                // only if a logging service resolves.
                LoggingService = Prism.Ioc.IContainerProviderExtensions.Resolve<ILoggingService>(App.Current.Container);
				if(LoggingService!=null)
				{
                    ex.Log(GetType().FullName, "TakePicture");
				}
            }
            return null;
        }

		private async Task<FileResult> CaptureImage()
        {
            FileResult mediaFileImage = null;
            if (LoggingService == null)
            {
                LoggingService = Prism.Ioc.IContainerProviderExtensions.Resolve<ILoggingService>(App.Current.Container);
            }
            // The continuation reads the task state instead of awaiting it, so a fault or
            // cancellation never throws here and mediaFileImage stays null.
            return await MediaPicker.CapturePhotoAsync().ContinueWith((CurrentCameraTask) =>
            {
                if (CurrentCameraTask.IsFaulted)
                {
                    LoggingService.SendEvent("Camera task faulted", "Camera Task Faulted", Settings.AppVersion,
                                            Settings.UserRole, Settings.AssignedStoreName);
                }
                else if (CurrentCameraTask.IsCanceled)
                {
                    LoggingService.SendEvent("Camera task cancelled", "Camera Task Cancelled", Settings.AppVersion,
                                           Settings.UserRole, Settings.AssignedStoreName);
                }
                else
                {
                    mediaFileImage = CurrentCameraTask.Result;
                }
                return mediaFileImage;
            }, scheduler);
        }

        /// <summary>
        /// Returns null for a null stream; a copy failure is logged and rethrown wrapped in a new
        /// Exception.
        /// </summary>
        public byte[] FileToByteArray(Stream ImageStream)
        {
            if (ImageStream != null)
            {
                try
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        ImageStream.CopyTo(memoryStream);
                        // The stream passed in is disposed here, so callers must not reuse it.
                        ImageStream.Dispose();
                        return memoryStream.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, "FileToByteArray");
                    throw new Exception("Failed to convert File to ByteArray", ex);
                }

            }
            return null;
        }
    }
}
