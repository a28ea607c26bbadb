/*
 * List cell whose constructor loads its compiled XAML layout, then reads an AppConfig offline
 * flag.
 */
using RalmeMex.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistActiveTabCell : ViewCell
    {
        public ChecklistActiveTabCell()
        {
            InitializeComponent();
            // Reading the property runs its getter; the value itself is discarded.
            _ = AppConfig.IsAppOfflineMoreThanTweleveHours;
        }
    }
}
