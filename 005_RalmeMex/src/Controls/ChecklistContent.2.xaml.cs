using RalmeMex.Entities;
using RalmeMex.ViewModels;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistContent : ContentView
    {
        public ChecklistContent()
        {
            // Builds the XAML layout; named child elements are null until this runs.
            InitializeComponent();
        }
    }
}
