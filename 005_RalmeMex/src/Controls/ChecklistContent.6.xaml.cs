using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile), XamlFilePath("Controls\\ChecklistContent.xaml")]
    public partial class ChecklistContent : ContentView
    {
    }
}
