using Bratero.Models.Responses;
using RalmeMex.AppContainer;
using RalmeMex.Helpers;
using RalmeMex.Interfaces;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FabButton = RalmeMex.Common.Controls.FabButton;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicCorrectiveActionPage : ContentPage
    {
        /// <summary>
        /// Constructor only builds the XAML tree; page logic and bindings must come from elsewhere,
        /// as nothing else is set here.
        /// </summary>
        public DynamicCorrectiveActionPage()
        {
            // XAML is compiled ahead of time, so markup errors surface at build rather than here
            // at runtime.
            InitializeComponent();
        }
    }
}
