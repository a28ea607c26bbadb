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
    }
}
