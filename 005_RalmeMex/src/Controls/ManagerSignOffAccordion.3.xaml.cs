using RalmeMex.Common;
using RalmeMex.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignOffAccordion : ContentView
    {
    }
}
