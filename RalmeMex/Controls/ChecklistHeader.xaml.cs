/*
 * Header view that exposes checklist progress text and question, comment and answered counts as
 * bindable values, and lets callers show or hide its clear-checklist and help icons.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalmeMex.DataServices;
using Bratero.CustomerAuditApplication.CommonServices;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistHeader : ContentView
    {
        /// <summary>
        /// Each property goes through the bindable-property store, so XAML bindings see changes.
        /// </summary>
        public string ProgressText
        {
            get { return (string)GetValue(ProgressTextProperty); }
            set { SetValue(ProgressTextProperty, value); }
        }

        public int TotalQuestionsCount
        {
            get { return (int)GetValue(TotalQuestionsCountProperty); }
            set { SetValue(TotalQuestionsCountProperty, value); }
        }

        public int TotalCommentsCount
        {
            get { return (int)GetValue(TotalCommentsCountProperty); }
            set { SetValue(TotalCommentsCountProperty, value); }
        }

        public int AnsweredCount
        {
            get { return (int)GetValue(AnsweredCountProperty); }
            set { SetValue(AnsweredCountProperty, value); }
        }

        public ChecklistHeader()
        {
            // Builds the XAML children, including both icons, before the visibility setters use
            // them.
            InitializeComponent();
        }

        public void SetClearChecklistIconVisibility(bool isClearChecklistIconVisible)
        {
            // When device configuration disables clear-checklist, the call does nothing and the
            // icon keeps its current visibility.
            if (DeviceConfigurationsManager.Configuration.EnableClearChecklist)
            {
                this.ClearChecklistIcon.IsVisible = isClearChecklistIconVisible;
            }
        }

        /// <summary>
        /// Applied without any configuration check.
        /// </summary>
        public void SetHelpIconVisibility(bool isHelpIconVisible) => helpIcon.IsVisible = isHelpIconVisible;
    }
}
