/*
 * Code-behind for an associate home page that hides the back button and passes a tapped department
 * row to the view model for checklist navigation.
 */
using System;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RalmeMex.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssociateHomePage : BaseContentPage, IPageCache
	{
		private IAssociateHomeViewModel viewModel;
		private System.DateTime methodStartTimestamp = System.DateTime.UtcNow;
		public AssociateHomePage ()
		{
            InitializeComponent();
            // Clears the back button title and hides the back button on this page.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
        }
		
		private void OnDepartmentItemTapped(object sender, EventArgs args)
		{
			// The tapped Grid's binding context supplies the Department, and the page's
			// BindingContext must be an AssociateHomeViewModel for navigation to run.
			var dept = (sender as Grid).BindingContext as Department;
			(this.BindingContext as AssociateHomeViewModel).NavigateToDepartmentChecklistsPage(dept);
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }


    }
}
