/*
 * Code-behind for a XAML page: when the comment entry loses focus on Android, the save and photo
 * buttons become visible.
 */
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class CommentsPage : ContentPage
    {
        public CommentsPage()
        {
            InitializeComponent();
        }

        void TxtComments_Focused(object sender, FocusEventArgs e)
        {
        }

        void TxtComments_Unfocused(object sender, FocusEventArgs e)
        {
            // Other platforms leave the two buttons' visibility unchanged here.
            if (Device.RuntimePlatform == Device.Android)
            {
                btnSave.IsVisible = true;
                btnTakePhoto.IsVisible = true;
            }            
        }
    }
}
