/*
 * Xamarin.Forms page that lists trainings from an ITrainingViewModel supplied as its
 * BindingContext. The constructor hides the back button and sizes rows by device type. Bindings
 * for the items and the selected item are attached each time the page appears and removed when it
 * disappears. Dispose drops the page's references to the list source, view model and grids.
 */
using RalmeMex.Controls;
using RalmeMex.ViewModels;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class TrainingPage : BaseContentPage
    {
        public TrainingPage()
        {
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            SetListViewRowHeight();
        }

        private void SetListViewRowHeight()
        {
            // Tablets get 100-unit rows; phones and every other idiom get 40.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                TrainingList.RowHeight = 100;
            }
            else
            {
                TrainingList.RowHeight = 40;
            }
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The cast passes null through, and nameof gives just the property names, so the
            // bindings still attach when no view model is set.
            var viewModel = (ITrainingViewModel)BindingContext;

            TrainingList.SetBinding(ListView.ItemsSourceProperty, nameof(viewModel.Trainings));
            TrainingList.SetBinding(ListView.SelectedItemProperty, nameof(viewModel.SelectedTraining));

            if (viewModel != null)
            {
                // This runs on every appearance, not only the first.
                await viewModel.OnLoadInitialization();
            }
        }
        protected override void OnDisappearing()
        {
            // These calls undo the SetBinding calls in OnAppearing, so each appearance starts from
            // fresh bindings.
            TrainingList.RemoveBinding(ListView.ItemsSourceProperty);
            TrainingList.RemoveBinding(ListView.SelectedItemProperty);

            base.OnDisappearing();
        }

        public override void Dispose()
        {
            TrainingList.ItemsSource = null;
            BindingContext = null;
            secondGrid.BindingContext = null;
            secondGrid = null;
            rootGrid.BindingContext = null;
            rootGrid = null;

            base.Dispose();
        }
    }
}
