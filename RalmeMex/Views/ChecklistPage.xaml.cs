/*
 * Hosts a checklist view model taken from the binding context and adds or removes a popup overlay
 * in BaseGrid whenever the view model's IsCustomPopUpVisible changes. Appearing subscribes to
 * PropertyChanged, refreshes the header's clear icon unless a picker was open, and reports the
 * page launch. Disappearing unsubscribes and tells the view model to drop its own events unless a
 * picker was open. The shared Settings.IsChecklistPickerOpened flag carries that picker state
 * between the two; OnAppearing clears it.
 */
using System;
using System.ComponentModel;
using Bratero.CustomerAuditApplication;
using RalmeMex.Common.Core;
using RalmeMex.Controls;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Checklist Pagr
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistPage : BaseContentPage
    {
        /// <summary>
        /// current page launch time
        /// </summary>
        readonly DateTime _methodStartTimestamp = DateTime.UtcNow;
        /// <summary>
        /// checklist view model
        /// </summary>
        private ChecklistViewModel checklistViewModel;
        /// <summary>
        /// custom popup Control
        /// </summary>
        private CustomPopUp customPopUp;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ChecklistPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnAppearing Override Method used for CheckList View
        /// </summary>
        protected override void OnAppearing()
        {
            // The `as` cast gives null when BindingContext is not a ChecklistViewModel. In that
            // case all view-model work is skipped, but the picker flag is still cleared.
            checklistViewModel = this.BindingContext as ChecklistViewModel;
            if (checklistViewModel != null)
            {
                // Paired with the removal in OnDisappearing so the handler is attached once per
                // visible period. Without that removal, repeated appearances would stack handlers
                // and add the popup more than once.
                checklistViewModel.PropertyChanged += ChecklistCustom_PropertyChanged;
                checklistViewModel.TimePropertyChangeCalled = false;
                checklistViewModel.DatePropertyChangeCalled = false;
                //bug 33985- Ipad Date and time picker back button is not working 
                if (!RalmeMex.Common.Core.Settings.IsChecklistPickerOpened)
                {
                    // The clear icon is shown only when the selected checklist is active.
                    if (checklistViewModel != null && checklistViewModel.SelectedChecklist != null)
                        ChecklistHeaderControl?.SetClearChecklistIconVisibility(checklistViewModel.SelectedChecklist.IsActive);
                }

                //162290 - Fix for create new checklist page launch event timestamp
                checklistViewModel.GetCurrentPageLaunched(this);
            }
            // Reset after use so the flag affects only the one appear/disappear cycle around a
            // picker. OnDisappearing reads it before this reset happens.
            Settings.IsChecklistPickerOpened = false;
            base.OnAppearing();
        }
        /// <summary>
        /// OnDisappearing Override Method
        /// </summary>
        protected override void OnDisappearing()
        {
            if (checklistViewModel != null)
                checklistViewModel.PropertyChanged -= ChecklistCustom_PropertyChanged;
            try
            {
                // A direct cast throws if BindingContext is not an IChecklistViewModel. The catch
                // logs the exception, and base.OnDisappearing still runs afterward.
                IChecklistViewModel viewModel = (IChecklistViewModel)BindingContext;
                if (viewModel == null)
                {
                    return;
                }
                //bug 33985- Ipad Date and time picker back button is not working 
                if (!Settings.IsChecklistPickerOpened)
                {
                    // While a picker is open the page disappears only temporarily, so the view
                    // model keeps its subscriptions for when the page comes back.
                    viewModel.UnsubscribeEvents();
                }
                viewModel.SetOfflineAutoSubmittedChecklistSubmittedTime();
                RemovePopUp();
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName);
            }
            base.OnDisappearing();

        }

        /// <summary>
        /// ChecklistCustom_PropertyChanged Event
        /// </summary>
        /// <param name="sender">Event object</param>
        /// <param name="e">BindingContext object</param>
        private void ChecklistCustom_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored.
            if (e.PropertyName == "IsCustomPopUpVisible")
            {
                if (checklistViewModel.IsCustomPopUpVisible)
                    AddPopUp();
                else
                    RemovePopUp();
            }
        }

        /// <summary>
        /// Add Pop-up to the checklist page
        /// </summary>
        public void AddPopUp()
        {
            // Each call creates a new popup, and the field keeps only the latest one, so
            // RemovePopUp removes that instance.
            customPopUp = new CustomPopUp();
            BaseGrid.Children.Add(customPopUp);
        }

        /// <summary>
        /// Remove Pop-up from the checklist page
        /// </summary>
        public void RemovePopUp()
        {
            // The field is null until AddPopUp has run, for example when the page disappears
            // before any popup was shown.
            if (customPopUp != null)
            {
                BaseGrid.Children.Remove(customPopUp);
            }
        }
        /// <summary>
        /// Dispose Override Method
        /// </summary>
        public override void Dispose()
        {
            // Each platform clears the header and its own content control, and only when both are
            // non-null. Clearing BindingContext before dropping the reference detaches the
            // controls from the view model.
            if (Device.RuntimePlatform == "iOS")
            {
                if (ChecklistHeaderControl != null && ChecklistIosContentControl != null)
                {
                    ChecklistHeaderControl.BindingContext = null;
                    ChecklistHeaderControl = null;
                    ChecklistIosContentControl.BindingContext = null;
                    ChecklistIosContentControl = null;
                }
            }
            else
            {
                if (ChecklistHeaderControl != null && ChecklistAndroidContentControl != null)
                {
                    ChecklistHeaderControl.BindingContext = null;
                    ChecklistHeaderControl = null;
                    ChecklistAndroidContentControl.BindingContext = null;
                    ChecklistAndroidContentControl = null;
                }
            }

            if (customPopUp != null)
            {
                customPopUp.BindingContext = null;
                customPopUp = null;
            }
            // base.Dispose is queued on the main thread, so it runs after the current call returns
            // rather than inside it.
            if (Device.RuntimePlatform == "Android")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    base.Dispose();
                });
            }
        }

        /// <summary>
        /// OnBackButtonPressed Override Method
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so back is consumed while the popup
            // is visible. Otherwise default navigation proceeds.
            return (checklistViewModel != null && checklistViewModel.IsCustomPopUpVisible);
        }

    }
}
