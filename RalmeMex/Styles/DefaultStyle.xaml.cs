/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultStyle : ContentPage
    {
        public DefaultStyle()
        {
            // Loads the page's XAML-defined content, so it must run before that content is used.
            InitializeComponent();
        }
    }
}
