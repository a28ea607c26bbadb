/*
 * A recycling ListView that clears SelectedItem after a tap, so rows do not stay selected. It
 * attaches its tap handler when a Renderer property change arrives and detaches it on the next
 * one, alternating through the _pageIsVisible flag.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class ListViewWithNoItemSelection : ListView
    {
        /// <summary>
        /// Bindable flag defaulting to true, bound one way from source to control.
        /// </summary>
        public static readonly BindableProperty ShowSelectAnimationProperty =
            BindableProperty.Create(
                nameof(ShowSelectAnimation),
                typeof(bool),
                typeof(ListViewWithNoItemSelection),
                true,
                BindingMode.OneWay);

        public bool ShowSelectAnimation
        {
            get { return (bool)GetValue(ShowSelectAnimationProperty); }
            set { SetValue(ShowSelectAnimationProperty, value); }
        }

        public ListViewWithNoItemSelection() : base(ListViewCachingStrategy.RecycleElement)
        {
        }

        /// <summary>
        /// Records whether Handle_ItemTapped is currently attached; starts false.
        /// </summary>
        bool _pageIsVisible;

        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                this.SelectedItem = null;
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Each Renderer change flips the subscription: the first attaches, the second
            // detaches, the third attaches again.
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
