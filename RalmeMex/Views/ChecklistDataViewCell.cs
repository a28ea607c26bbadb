/*
 * Builds a list row that shows each bound item's Name in one purple label, padded inside a
 * vertical stack that becomes the cell's view.
 */
namespace RalmeMex.Views
{
    using Xamarin.Forms;

    public class ChecklistDataViewCell : ViewCell
    {
        public ChecklistDataViewCell()
        {
            Label checklistDataLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                TextColor = Color.Purple
            };

            checklistDataLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            // ClassId is not drawn, so the item's Department rides along on the label without
            // appearing on screen.
            checklistDataLabel.SetBinding(Label.ClassIdProperty, new Binding("Department"));

            // vertical stack layout
            StackLayout cellWrapper = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
            };

            cellWrapper.VerticalOptions = LayoutOptions.StartAndExpand;
            cellWrapper.Padding = new Thickness(12, 8);
            cellWrapper.Children.Add(checklistDataLabel);

            View = cellWrapper;
        }
    }
}
