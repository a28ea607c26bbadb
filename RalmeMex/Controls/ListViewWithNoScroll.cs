/*
 * A recycling ListView that, while its tap handler is attached, sets SelectedItem to null on every
 * tap; the handler is attached and detached in turn on each Renderer property change.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class ListViewWithNoScroll : ListView
    {
        public ListViewWithNoScroll() : base(ListViewCachingStrategy.RecycleElement)
        {
        }

        bool _pageIsVisible;

        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Assigns null unconditionally, even when nothing is selected.
            this.SelectedItem = null;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "Renderer")
            {
                if (!_pageIsVisible)
                {
                    this.ItemTapped += Handle_ItemTapped;
                    _pageIsVisible = true;
                }
                else
                {
                    this.ItemTapped -= Handle_ItemTapped;
                    _pageIsVisible = false;
                }
            }
        }
    }
}
