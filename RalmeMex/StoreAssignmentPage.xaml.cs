/*
 * Runs the store assignment screen. The constructor hides the navigation bar and back button and
 * stretches the grid into the bottom safe area. OnAppearing and OnDisappearing attach and detach
 * handlers on the IStoreAssignmentViewModel binding context, and those handlers turn view model
 * events into localized alerts.
 */
using System;
using RalmeMex.Common;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NavigationPage = Xamarin.Forms.NavigationPage;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace RalmeMex
{
	public partial class StoreAssignmentPage : ContentPage
	{
		public StoreAssignmentPage()
		{
			InitializeComponent();

			NavigationPage.SetHasBackButton(this, false);
			NavigationPage.SetHasNavigationBar(this, false);
			On<iOS>().SetUseSafeArea(true);


			// A negative bottom margin pulls the grid under the inset, and matching padding keeps
			// its content above it; with SafeAreaBottom 34 the margin becomes -34 and the padding
			// 34.
			if (App.SafeAreaBottom > 0)
			{
				this.mainGrid.Margin = new Thickness(this.mainGrid.Margin.Left, this.mainGrid.Margin.Top, this.mainGrid.Margin.Right, -App.SafeAreaBottom);
				this.mainGrid.Padding = new Thickness(this.mainGrid.Padding.Left, this.mainGrid.Padding.Top, this.mainGrid.Padding.Right, App.SafeAreaBottom);
			}
		}

		protected override void OnAppearing()
		{
			var viewModel = this.BindingContext as IStoreAssignmentViewModel;
			if (viewModel != null)
			{
				// These handlers are removed in OnDisappearing, so repeated appearances do not add
				// duplicate handlers or stacked alerts.
				viewModel.StoreAssignmentError += _viewModel_StoreAssignmentError;
				viewModel.ForceUpgrade += _viewModel_ForceUpgrade;
				// Continue is disabled again on every appearance, before the view model is told
				// the page launched.
				viewModel.IsContinueEnabled = false;
				viewModel.GetCurrentPageLaunched(this);
			}

			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			var viewModel = this.BindingContext as IStoreAssignmentViewModel;
			if (viewModel != null)
			{
				viewModel.StoreAssignmentError -= _viewModel_StoreAssignmentError;
				viewModel.ForceUpgrade -= _viewModel_ForceUpgrade;
			}

			base.OnDisappearing();
		}

		void LoadMoreStores_ItemAppearing(object sender, ItemVisibilityEventArgs e)
		{
			var viewModel = this.BindingContext as IStoreAssignmentViewModel;
			// Events with no item are ignored; otherwise the visible item goes to
			// ItemAppearingCommand.
			if (e != null && e.Item != null)
			{
				viewModel.ItemAppearingCommand.Execute(e.Item);
			}
		}

		private async void _viewModel_StoreAssignmentError(object sender, EventArgs e)
		{
			await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_ALERT_TITLE"), AppConfig.Translate.GetValue("STORE_SELECTION_ALERT"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
		}

		public async void _viewModel_ForceUpgrade(object sender, EventArgs e)
		{
			// Awaiting the alert means logout runs only after the user dismisses it.
			await DisplayAlert(AppConfig.Translate.GetValue("LOGIN_FORCE_ALERT_TITLE"), AppConfig.Translate.GetValue("LOGIN_ALERT_UPGRADE_ERROR"), AppConfig.Translate.GetValue("LOGIN_ALERT_BTN_OK"));
			var viewModel = this.BindingContext as IStoreAssignmentViewModel;
			if (viewModel != null)
			{
				viewModel.LogoutCommand.Execute();
			}
		}
	}
}
