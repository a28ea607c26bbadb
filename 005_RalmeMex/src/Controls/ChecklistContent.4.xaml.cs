using RalmeMex.Common;
using RalmeMex.Common.Common;
using RalmeMex.Common.Utility;
using RalmeMex.DTO;
using RalmeMex.Entities;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Bratero.CustomerAuditApplication.ClientServices.CommonService;

namespace RalmeMex.Controls
{
    public partial class ChecklistContent : ContentView
    {
        /// <summary>
        /// The constructor takes no parameters, so this view can be declared directly in XAML
        /// markup.
        /// </summary>
        public ChecklistContent()
        {
            // Builds the child elements declared in the paired XAML file; nothing defined there
            // exists before this call.
            InitializeComponent();
        }
    }
}
