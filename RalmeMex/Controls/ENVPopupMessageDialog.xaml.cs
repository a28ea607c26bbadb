/*
 * Partial Xamarin.Forms ContentView whose layout comes from its paired XAML file.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class ENVPopupMessageDialog : ContentView
    {
        public ENVPopupMessageDialog()
        {
            // Loads that XAML layout; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
