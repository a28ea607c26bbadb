using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using RalmeMex.Droid.Helpers;
using RalmeMex.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(KeyboardHelper))]
namespace RalmeMex.Droid.Helpers
{
    /// <summary>
    /// Hides the soft keyboard of the view that has the focus in the current activity, if any.
    /// </summary>
    public class KeyboardHelper : IKeyboardHelper
    {
        public void HideKeyboard()
        {
            var activity = Xamarin.Forms.Forms.Context as Activity;
            var focus = activity?.CurrentFocus;
            if (focus != null && activity.GetSystemService(Context.InputMethodService) is InputMethodManager manager)
            {
                manager.HideSoftInputFromWindow(focus.WindowToken, HideSoftInputFlags.None);
            }
        }
    }
}
