using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IosCheckListContent : ContentView, INotifyPropertyChanged
    {
    }
}
