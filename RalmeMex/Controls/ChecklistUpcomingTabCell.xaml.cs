/*
 * A Xamarin.Forms list cell whose contents are defined by its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistUpcomingTabCell : ViewCell
    {
        public ChecklistUpcomingTabCell()
        {
            // Builds the XAML-defined view; the cell has no content without this call.
            InitializeComponent();
        }
    }
}
