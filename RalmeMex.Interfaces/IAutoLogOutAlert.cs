/*
 * Shows, updates and dismisses an alert used during automatic logout.
 */
using System;

namespace RalmeMex.Interfaces
{
    public interface IAutoLogOutAlert
    {
        /// <summary>
        /// The button texts and callbacks are optional.
        /// </summary>
        void Show(string title, string message, string okButton = null, string cancelButton = null, Action OnOkClicked = null, Action onCancelClicked = null);
        void Update(string message);
        void Dismiss();
    }
}
