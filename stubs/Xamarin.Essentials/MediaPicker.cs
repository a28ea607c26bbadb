// Stands in for Xamarin.Essentials.MediaPicker: the camera "takes" the picture file that the setting
// RALMEMEX_CAMERA_PHOTO (environment) names, as a new file in the cache folder. Without that setting
// this machine has no camera.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        public static Task<FileResult> CapturePhotoAsync()
        {
            var source = System.Environment.GetEnvironmentVariable("RALMEMEX_CAMERA_PHOTO");
            if (string.IsNullOrEmpty(source) || !File.Exists(source))
            {
                return Task.FromException<FileResult>(new FeatureNotSupportedException("No camera on this device."));
            }

            var capture = Path.Combine(FileSystem.CacheDirectory, $"IMG_{DateTime.Now:yyyyMMdd_HHmmss_fff}{Path.GetExtension(source)}");
            File.Copy(source, capture);
            return Task.FromResult(new FileResult(capture));
        }
    }
}
