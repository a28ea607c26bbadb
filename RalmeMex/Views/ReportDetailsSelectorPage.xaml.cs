namespace RalmeMex.Views
{
    using Xamarin.Forms;

    public partial class ReportDetailsSelectorPage : BaseContentPage
    {
        public ReportDetailsSelectorPage()
        {
            InitializeComponent();
        }

        private void lstView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item; this check
            // keeps that second call from clearing it again.
            if (e.SelectedItem != null)
            {
                // Let's clear the selection since we're actually
                // doing multiselect here even though it's a single
                // select listview. This allows an item to be selected again
                // and the PropertyChanged event on the item in the list
                // can properly fire
                lstView.SelectedItem = null;
            }
        }
    }
}
