/*
 * Resizes an Entry's font, and the height of a Frame that holds it through two nested Grids, based
 * on whether the entry has non-blank text and its ClassId reads "false" in any letter case. When
 * both hold, TextChanged sets the large font and a typing height. Otherwise it sets the default
 * font, and it puts back a translated placeholder when the text is blank. Unfocused applies a
 * shorter phone height. Both handlers are hooked on attach and unhooked on detach, so the entry
 * keeps no reference to the behavior after removal.
 */
using System;
using Xamarin.Forms;

namespace RalmeMex.Behaviors
{
    public class EntryFontSizeBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Idioms other than phone, desktop included, fall to the tablet sizes below.
        /// </summary>
        const double _defaultPhoneFontSize = 14;
        const double _largePhoneFontSize = 28;
        const double _defaultTabletFontSize = 18;
        const double _largeTabletFontSize = 32;
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            // Leaving the field drops a phone frame from the typing height of 45 to 30, while
            // tablets stay at 50.
            entry.Unfocused += Entry_Unfocused;
            base.OnAttachedTo(entry);
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            var entry = (Entry)sender;
            // Nothing changes unless the entry sits in a Grid inside a Grid inside a Frame.
            if (entry.Parent is Grid grid1)
            {
                if (grid1.Parent is Grid grid2)
                {
                    if (grid2.Parent is Frame frame)
                    {
                        if (!string.IsNullOrWhiteSpace(entry.Text) && !string.IsNullOrWhiteSpace(entry.ClassId) && entry.Text.Length > 0 && entry.ClassId.ToLower() == "false")
                        {
                            if (Device.Idiom == TargetIdiom.Phone)
                                frame.HeightRequest = 30;
                            else if (Device.Idiom == TargetIdiom.Tablet)
                                frame.HeightRequest = 50;
                        }
                    }
                }
            }
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            entry.Unfocused -= Entry_Unfocused;
            base.OnDetachingFrom(entry);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = (Entry)sender;
            if (entry.Parent is Grid grid1)
            {
                if (grid1.Parent is Grid grid2)
                {
                    if (grid2.Parent is Frame frame)
                    {
                        if (entry != null)
                        {
                            if (!string.IsNullOrWhiteSpace(entry.Text) && !string.IsNullOrWhiteSpace(entry.ClassId) && entry.Text.Length > 0 && entry.ClassId.ToLower() == "false")
                            {
                                // Idioms other than phone and tablet leave the frame height
                                // untouched.
                                if (Device.Idiom == TargetIdiom.Phone)
                                    frame.HeightRequest = 45;
                                else
                                    if (Device.Idiom == TargetIdiom.Tablet)
                                    frame.HeightRequest = 50;
                            }
                        }
                    }
                }

                // Font sizing needs only the Grid parent, not the Frame. Example: on a phone with
                // ClassId "False", typing "25" gives size 28, and clearing it gives 14.
                if (!string.IsNullOrWhiteSpace(entry.Text) && !string.IsNullOrWhiteSpace(entry.ClassId) && entry.Text.Length > 0 && entry.ClassId.ToLower() == "false")
                {
                    entry.FontSize = Device.Idiom == TargetIdiom.Phone ? _largePhoneFontSize : _largeTabletFontSize;
                }
                else
                {
                    entry.FontSize = Device.Idiom == TargetIdiom.Phone ? _defaultPhoneFontSize : _defaultTabletFontSize;
                }
                if (string.IsNullOrWhiteSpace(entry.Text) || entry.Text.Length == 0)
                {
                    entry.Placeholder = Common.AppConfig.Translate.GetValue("Enter_Temperature_Text");
                }
            }
        }
    }
}
