// Stands in for Android.Webkit.WebStorage: web pages keep no storage here, so there is nothing to delete.
namespace Android.Webkit
{
    public class WebStorage : Java.Lang.Object
    {
        public static WebStorage Instance { get; } = new WebStorage();

        public void DeleteAllData()
        {
        }
    }
}
