/*
 * Shows a short toast with the given message and first cancels the toast this instance showed
 * last, so repeated calls replace the old message instead of queuing behind it.
 */
using Android.App;
using Android.Widget;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid.Helpers
{
    public class NoInternetToastAndroid : INoConnectivityMessageService
    {
        Toast noInternetToast;
        public void NoConnectivityToastMessage(string message)
        {
            if(this.noInternetToast!=null)
            {
                this.noInternetToast.Cancel();
            }
            this.noInternetToast = Toast.MakeText(Application.Context,message, ToastLength.Short);
            this.noInternetToast.Show();
        }
    }
}
