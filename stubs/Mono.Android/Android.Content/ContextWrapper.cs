// Stands in for Android.Content.ContextWrapper.
namespace Android.Content
{
    public class ContextWrapper : Context
    {
    }
}
