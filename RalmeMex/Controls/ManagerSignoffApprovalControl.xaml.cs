using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignoffApprovalControl : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerSignoffApprovalControl"/> class.
        /// </summary>
        public ManagerSignoffApprovalControl()
        {
            // Bindings resolve against the inherited BindingContext.
            InitializeComponent();
        }

        /// <summary>
        /// Raises the Comments editor focused event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusEventArgs"/> instance containing the event data.</param>
        private void txtComments_Focused(object sender, FocusEventArgs e)
        {
            // Subscribers get this control as sender and null args, not the editor's
            // FocusEventArgs; a handler must be attached before the editor can take focus.
            CommentsFocused.Invoke(this, null);
        }


        /// <summary>
        /// Raises the Comments editor unfocused event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FocusEventArgs"/> instance containing the event data.</param>
        private void txtComments_Unfocused(object sender, FocusEventArgs e)
        {
            // Same contract as the focused event: sender is this control, args are null.
            CommentsUnFocused.Invoke(this, null);
        }

        // Comments CustomEditor Focused event.
        public event EventHandler<FocusEventArgs> CommentsFocused;

        // Comments CustomEditor UnFocused event.
        public event EventHandler<FocusEventArgs> CommentsUnFocused;
    }
}
