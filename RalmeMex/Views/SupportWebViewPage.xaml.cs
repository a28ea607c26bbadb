/*
 * Xamarin.Forms page whose content is built from its paired XAML when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    public partial class SupportWebViewPage : ContentPage
    {
        public SupportWebViewPage( )
        {
            // Builds the XAML-declared elements; named elements exist only after this call.
            InitializeComponent( );
        }
        protected override void OnAppearing( )
        {
            base.OnAppearing( );
            var vm = BindingContext;
        }
    }
}
