// Stands in for Android.Views.InputMethods.InputMethodManager: the soft keyboard's service. No keyboard
// shows on this machine, so there is none to hide.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
