using RalmeMex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Collects the checklist report parameters and starts the download through the view model.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadChecklistReportPage : BaseContentPage
    {
        public DownloadChecklistReportPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The date dialog's OK ends the picker's focus, and the date chosen is handed to the view model
        /// here: choosing the date the picker already shows changes no date, so no binding takes it.
        /// </summary>
        private void FromDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            ((DownloadChecklistReportViewModel)BindingContext).ReportFromDate = ((DatePicker)sender).Date.ToShortDateString();
        }

        private void ToDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            ((DownloadChecklistReportViewModel)BindingContext).ReportToDate = ((DatePicker)sender).Date.ToShortDateString();
        }
    }
}
