using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanySelectionHelpPage : ContentPage
    {
        /// <summary>
        /// Page is code-behind only; layout and named elements come from the XAML.
        /// </summary>
        public CompanySelectionHelpPage()
        {
            // Must run first, or the named image and button fields stay null.
            InitializeComponent();
        }
    }
}
