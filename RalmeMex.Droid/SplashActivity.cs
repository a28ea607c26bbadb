/*
 * The launcher activity, drawn with the splash theme; it starts MainActivity right away and, with
 * NoHistory set, does not stay on the back stack.
 */
using Android.App;
using Android.OS;

namespace RalmeMex.Droid
{    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            StartActivity(typeof(MainActivity));
            SetTheme(Resource.Style.MainTheme);
        }
    }
}
