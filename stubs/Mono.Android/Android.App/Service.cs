// Stands in for Android.App.Service: a component without a screen.
namespace Android.App
{
    public abstract class Service : Android.Content.ContextWrapper
    {
    }
}
