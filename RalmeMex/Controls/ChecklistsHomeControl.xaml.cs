/*
 * Shows checklist headers, sets its margins for phone or tablet once in the constructor, and sends
 * each tapped checklist down one of two paths. Which path runs depends on the parent's binding
 * context type.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.Converters;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Bratero.CustomerAuditApplication.Model;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistsHomeControl : ContentView
    {
        /// <summary>
        /// One-way bindable command with a null default, so taps do nothing on this path until a
        /// host binds it.
        /// </summary>
        public static readonly BindableProperty SelectedItemCommandProperty = BindableProperty.Create("SelectedItemCommand", typeof(ICommand), typeof(ChecklistsHomeControl), default(ICommand), defaultBindingMode: BindingMode.OneWay);


        public ICommand SelectedItemCommand
        {
            get { return (ICommand)GetValue(SelectedItemCommandProperty); }
            set { SetValue(SelectedItemCommandProperty, value); }
        }

        public ChecklistsHomeControl()
        {
            InitializeComponent();

            // Idioms other than phone and tablet keep the margins set in XAML.
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    grdRoot.Margin = new Thickness(7.5, 15, 7.5, 15);
                    // The negative top margin pulls the three status views up on phones only.
                    ActiveStatus.Margin = UpcomingStatus.Margin = HistoryStatus.Margin = new Thickness(0, -10, 0, 0);
                    break;
                case TargetIdiom.Tablet:
                    grdRoot.Margin = new Thickness(20, 25, 20, 20);
                    ActiveStatus.Margin = UpcomingStatus.Margin = HistoryStatus.Margin = new Thickness(0, 0, 0, 0);
                    break;
            }
        }

        void lvChecklist_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapped items that are not checklist headers are ignored.
            var selectedCheckList = e.Item as ChecklistHeaderModel;
            if (selectedCheckList != null)
            {
                // A department checklists parent gets the header through the bound command;
                // otherwise this control's own binding context must implement
                // IChecklistsHomeProperties.
                if (Parent?.BindingContext is DepartmentChecklistsViewModel)
                    SelectedItemCommand?.Execute(selectedCheckList);

                else
                    (BindingContext as IChecklistsHomeProperties).DetermineNavigationForChecklist(selectedCheckList);
            }
        }
    }
}
