/*
 * A DatePicker subclass adding no members, so it behaves like Xamarin.Forms DatePicker.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomDatePicker: DatePicker
    {
        public CustomDatePicker()
        {
        }
    }
}
