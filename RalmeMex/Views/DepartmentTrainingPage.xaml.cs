/*
 * Page that forwards list selections from its XAML view to the view model held in its binding
 * context.
 */
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepartmentTrainingPage : BaseContentPage
    {
        public DepartmentTrainingPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// BindingContext must implement IDepartmentTrainingViewModel or the cast throws; the view
        /// model receives the sender, not the selected item in args.
        /// </summary>
        private void OnTrainingItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            ((IDepartmentTrainingViewModel)BindingContext).OnTrainingItemSelected(sender);
        }
    }
}
