/*
 * Code-behind for a reusable view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomPopUp : ContentView
    {
        public CustomPopUp()
        {
            // Builds the child elements from the XAML; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
