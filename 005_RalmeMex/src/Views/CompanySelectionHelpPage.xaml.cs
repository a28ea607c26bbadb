using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class CompanySelectionHelpPage : ContentPage
    {
        public CompanySelectionHelpPage()
        {
            // Builds the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
