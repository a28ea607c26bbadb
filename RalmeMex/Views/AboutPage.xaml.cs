/*
 * The About page runs its view model's load initialization on a worker thread and awaits it before
 * the base appearing logic.
 */
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AboutPage : BaseContentPage
	{
		public AboutPage()
		{
			InitializeComponent();
		}

		protected async override void OnAppearing()
		{
			await System.Threading.Tasks.Task.Run(() =>
			{
				// The binding context must already be an IAboutViewModel, or this cast throws
				// inside the awaited task.
				IAboutViewModel vm = (IAboutViewModel)this.BindingContext;
				vm.OnLoadInitializations();
			});

			base.OnAppearing();
		}
	}
}
