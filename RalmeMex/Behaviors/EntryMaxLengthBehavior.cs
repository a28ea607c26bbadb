/*
 * Cuts an Entry's text to MaxLength characters whenever it changes. Setting Text again fires
 * TextChanged once more, which then stops because the text now fits.
 */
using Xamarin.Forms;

namespace RalmeMex.Behaviors
{
    public class EntryMaxLengthBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = (Entry)sender;
            if (!string.IsNullOrEmpty(entry.Text) && (entry.Text.ToString()).Length > MaxLength)
            {
                // Example: MaxLength 3 turns "12345" into "123", and with MaxLength left at 0 any
                // text becomes empty.
                entry.Text = entry.Text.Substring(0, MaxLength);
            }
        }
    }
}
