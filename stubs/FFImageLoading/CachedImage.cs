// Stands in for FFImageLoading.Forms.CachedImage: the image is shown as a Xamarin.Forms Image shows it.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
