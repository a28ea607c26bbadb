// Stands in for Prism.Forms' PageDialogService: shows the alert through the main page, as Prism does;
// the platform (here the host's text screen) presents it and answers.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Services
{
    internal class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, cancelButton);
        }

        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, acceptButton, cancelButton);
        }
    }
}
