// Stands in for Android.Graphics.Bitmap: a decoded image, kept as an ImageSharp image.
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.Processing;

namespace Android.Graphics
{
    /// <summary>
    /// Compress returns true or throws, where Android returns false on failure; any format other
    /// than Png is written as JPEG.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(Image image)
        {
            Image = image;
        }

        internal Image Image { get; }

        public int Width => Image.Width;

        public int Height => Image.Height;

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var sampler = filter ? KnownResamplers.Bicubic : KnownResamplers.NearestNeighbor;
            return new Bitmap(src.Image.Clone(c => c.Resize(dstWidth, dstHeight, sampler)));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
            {
                Image.Save(stream, new PngEncoder());
            }
            else
            {
                Image.Save(stream, new JpegEncoder { Quality = quality });
            }

            return true;
        }

        public void Recycle()
        {
            Image.Dispose();
        }

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
        }
    }
}
