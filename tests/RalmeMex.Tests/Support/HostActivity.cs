using Xamarin.Forms.Platform.Android;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// Stands in for MainActivity in the tests: the activity that Forms.Init and LoadApplication take.
    /// </summary>
    public class HostActivity : FormsAppCompatActivity
    {
        public void Load(Xamarin.Forms.Application application)
        {
            LoadApplication(application);
        }
    }
}
