/*
 * Holds the title, message, two button texts and visibility of a custom pop-up.
 */
using Prism.Commands;
using Prism.Mvvm;

namespace RalmeMex.Interfaces
{
    public interface ICustomPopUp
    {
        /// <summary>
        /// Runs with a string argument when a pop-up button is clicked.
        /// </summary>
        DelegateCommand<string> PopUpButtonClickCommand { get; set; }
        string CustomPopUpTitle { get; set; }
        string CustomPopUpMessage { get; set; }
        string CustomPopUpFirstBtnText { get; set; }
        string CustomPopUpSecondBtnText { get; set; }
        bool IsCustomPopUpVisible { get; set; }
    }
}
