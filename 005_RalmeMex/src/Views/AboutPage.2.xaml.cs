using Bratero.CustomerAuditApplication.ClientServices;
using Bratero.CustomerAuditApplication.ClientServices.AltSvc;
using Bratero.CustomerAuditApplication.ClientServices.Device;
using RalmeMex.Common;
using RalmeMex.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : BaseContentPage
    {
        public AboutPage()
        {
            // Builds the page from its markup; named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
