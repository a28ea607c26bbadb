// Stands in for Android.Widget.Toast: a short message, shown as a line on the text screen.
using System;
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            Console.WriteLine($"[toast] {_text}");
        }

        public void Cancel()
        {
        }
    }
}
