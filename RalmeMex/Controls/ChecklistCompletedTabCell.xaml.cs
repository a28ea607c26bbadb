/*
 * A Xamarin.Forms list cell whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistCompletedTabCell : ViewCell
    {
        public ChecklistCompletedTabCell()
        {
            // Builds the views declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
