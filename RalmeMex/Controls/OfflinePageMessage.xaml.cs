/*
 * Reusable content view whose layout comes from its XAML markup.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class OfflinePageMessage : ContentView
    {
        public OfflinePageMessage()
        {
            // Builds the XAML-declared children; named elements are null before this.
            InitializeComponent();
        }
    }
}
