using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CorrectiveActionsPage : ContentPage
    {
    }

}
