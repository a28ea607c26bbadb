/*
 * Manager sign-off page that notifies its bound view model when it appears and, when disposed,
 * clears that view model's submit command and its own binding context before base disposal.
 */
using Bratero.CustomerAuditApplication.CommonServices;
using RalmeMex.Entities;
using Checklist = RalmeMex.Models.Checklist;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignoffPage : BaseContentPage
    {
        public ManagerSignoffPage(Checklist checklist)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // A null binding context casts to null, so the call below is skipped when no view
            // model is bound.
            var viewModel = (IManagerSignoffViewModel)BindingContext;

            viewModel?.GetCurrentPageLaunched(this);

            base.OnAppearing();
                
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        public override void Dispose()
        {
            if ((IManagerSignoffViewModel)BindingContext != null)
            {
                ((IManagerSignoffViewModel)BindingContext).SubmitReviewCommand = null;
            }

            BindingContext = null;
            base.Dispose();
        }
    }
}
