using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Lists the ways to contact Bratero; the rows come from the view model's ContactList.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactBrateroPage : BaseContentPage
    {
        public ContactBrateroPage()
        {
            InitializeComponent();
        }
    }
}
