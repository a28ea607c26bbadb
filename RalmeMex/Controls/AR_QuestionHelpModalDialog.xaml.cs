/*
 * A Xamarin.Forms page whose content is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionHelpModalDialog : ContentPage
    {
        public QuestionHelpModalDialog()
        {
            // Builds the XAML content; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
