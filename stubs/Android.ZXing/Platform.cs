// Stands in for ZXing.Net.Mobile.Forms.Android.Platform: the scanner views need no setup off a device.
namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}
