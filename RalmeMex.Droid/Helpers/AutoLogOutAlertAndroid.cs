using System;
using RalmeMex.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RalmeMex.Droid.Helpers
{
    /// <summary>
    /// The session alerts (auto logout, lapsed sign-in) as an alert over the page on show: the OK
    /// button runs OnOkClicked and the cancel button, when there is one, onCancelClicked.
    /// </summary>
    public class AutoLogOutAlertAndroid : IAutoLogOutAlert
    {
        public void Show(string title, string message, string okButton = null, string cancelButton = null, Action OnOkClicked = null, Action onCancelClicked = null)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var page = Xamarin.Forms.Application.Current.MainPage;
                if (cancelButton == null)
                {
                    await page.DisplayAlert(title, message, okButton);
                    OnOkClicked?.Invoke();
                }
                else if (await page.DisplayAlert(title, message, okButton, cancelButton))
                {
                    OnOkClicked?.Invoke();
                }
                else
                {
                    onCancelClicked?.Invoke();
                }
            });
        }

        /// <summary>
        /// An alert once shown keeps its text until it is answered.
        /// </summary>
        public void Update(string message)
        {
        }

        /// <summary>
        /// An alert once shown stays until it is answered.
        /// </summary>
        public void Dismiss()
        {
        }
    }
}
