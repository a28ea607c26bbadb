using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChecklistContent : ContentView
	{
	}

}
