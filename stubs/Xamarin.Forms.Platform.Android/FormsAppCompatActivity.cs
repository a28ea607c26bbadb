// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that holds a
// Xamarin.Forms app. LoadApplication makes the app Application.Current and starts it; the app sleeps
// when the activity stops and resumes when it comes back.
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        private Xamarin.Forms.Application _application;
        private bool _sleeping;

        public static int ToolbarResource { get; set; }

        public static int TabLayoutResource { get; set; }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            _application = application;
            Xamarin.Forms.Application.Current = application;
            application.SendStart();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_sleeping)
            {
                _sleeping = false;
                _application?.SendResume();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (_application != null && !_sleeping)
            {
                _sleeping = true;
                _application.SendSleep();
            }
        }
    }
}
