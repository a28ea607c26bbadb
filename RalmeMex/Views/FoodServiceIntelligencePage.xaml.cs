using RalmeMex.ViewModels;
using System.Collections.Generic;
using Prism.Navigation;
using Xamarin.Forms;

namespace RalmeMex.Views
{
    public partial class FoodServiceIntelligencePage : BaseContentPage
    {
        INavigationParameters parameters;

        /// <summary>
        /// Builds a page that shows one embedded report in a web view, with an offline notice laid
        /// over it in the same grid cell.
        /// </summary>
        public FoodServiceIntelligencePage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it overrides the XAML
            // HasNavigationBar="True" and the bar stays hidden.
            NavigationPage.SetHasNavigationBar(this, false);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            FoodServiceIntelligenceViewModel viewModel = BindingContext as FoodServiceIntelligenceViewModel;
        }

        // The Android and IOS platforms call Dispose on the ContentPage when the
        // Page reaches memory threshold. Override base implementation to unbind objects
        // in order to avoid exceptions thrown by Controls/Layouts that are 
        // loaded back into the Page in the case Dispose is called.
        public override void Dispose()
        {
            for (int i = 0; i < FoodServiceIntel.Children.Count; i++)
            {
                FoodServiceIntel.Children[i].BindingContext = null;
                FoodServiceIntel.Children.Remove(FoodServiceIntel.Children[i]);
            }

            FoodServiceIntel.BindingContext = null;
            FoodServiceIntel = null;

            // The page binding and content are cleared only after the layout is unbound, then the
            // base cleanup runs last.
            BindingContext = null;
            Content = null;
            base.Dispose();
        }
    }
}
