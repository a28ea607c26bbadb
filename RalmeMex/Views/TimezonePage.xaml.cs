/*
 * Code-behind for a Xamarin.Forms page whose content comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimezonePage : ContentPage
    {
        public TimezonePage()
        {
            // Loads the XAML layout; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
