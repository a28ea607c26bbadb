/*
 * Code-behind for a reusable view whose content comes from markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignOffReviewedCheckList : ContentView
    {
        public ManagerSignOffReviewedCheckList()
        {
            // Builds the view's elements from that markup; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
