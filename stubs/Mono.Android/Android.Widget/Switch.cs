// Stands in for Android.Widget.Switch: a native switch with its on and off labels.
using Android.Content;

namespace Android.Widget
{
    public class Switch : TextView
    {
        public Switch(Context context)
            : base(context)
        {
        }

        public string TextOn { get; set; }

        public string TextOff { get; set; }
    }
}
