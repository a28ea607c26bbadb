using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Lets the user name their company and brand before signing in.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanySelectionPage : ContentPage
    {
        public CompanySelectionPage()
        {
            InitializeComponent();
        }
    }
}
