/*
 * Builds the view from XAML, then gives its accordion layout a template for each bound item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
	public partial class ManagerSignOffAccordion : ContentView
	{
		public ManagerSignOffAccordion()
		{
			InitializeComponent();
			// This must run after InitializeComponent, which creates accordionLayout from the
			// XAML.
			BindableLayout.SetItemTemplate(accordionLayout, new DataTemplate(LoadAccordionTemplate));
		}
	}
}
