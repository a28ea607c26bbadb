/*
 * Code-behind for a ContentView whose layout is defined only in XAML.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class Accordion : ContentView
    {
        public Accordion()
        {
            // Loads the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
