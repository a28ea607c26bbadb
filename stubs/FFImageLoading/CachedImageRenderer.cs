// Stands in for FFImageLoading.Forms.Platform.CachedImageRenderer (the Android renderer): CachedImage
// is drawn as the Image it is, so there is no renderer to register.
namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}
