/*
 * Backs a XAML-defined content view whose construction only loads its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportControl : ContentView
    {
        public ReportControl()
        {
            // Builds the children declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}
