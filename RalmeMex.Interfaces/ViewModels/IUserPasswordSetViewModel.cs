/*
 * Declares a password-setting view model with login and new-password text, a save method, and
 * boolean validation of a user name and password.
 */
using RalmeMex.Models;
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IUserPasswordSetViewModel : IViewModelBase
    {
        string Login { get; set; }
        string NewPassword { get; set; }
        void SavePassword();
        bool ValidatePassword(string userName, string password);
    }
}
