// Stands in for Android.Graphics.BitmapFactory: decodes image files with ImageSharp; a file that is
// missing or not an image gives null, as on a device.
using SixLabors.ImageSharp;

namespace Android.Graphics
{
    public static class BitmapFactory
    {
        public static Bitmap DecodeFile(string pathName)
        {
            try
            {
                return new Bitmap(Image.Load(pathName));
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
